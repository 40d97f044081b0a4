/*
 * Sets the render queue of each renderer's shared material in this hierarchy to standardDepth plus
 * depth, recursing into children, by default once before disabling itself.
 */
using UnityEngine;

/// <summary>
/// 特效 绘制深度管理
/// </summary>

public class ParticleSystemDepth : MonoBehaviour 
{

    int absoluteDepth = 3000 + 1;
    int standardDepth =1000 + 2000;
    public int depth = 1;

    public bool isOnce = true;

    public void SetAbsoluteDepth(int r)
    {
        // With depth zeroed, r becomes the exact queue: defaults give 3000 + 1 = 3001, but
        // SetAbsoluteDepth(3100) gives 3100.
        depth = 0;
        standardDepth = r;
    }
	
    void Update()
    {
        SetRenderQueue(this.transform);
        if (isOnce)
        {
            this.enabled = false;
        }
    }

    void SetRenderQueue(Transform mParent)
    {
        Renderer mMesh = mParent.GetComponent<Renderer>();
        if (mMesh != null && mMesh.sharedMaterial != null)
        {
            absoluteDepth = standardDepth + depth;

            // Because sharedMaterial is changed, every renderer using that material gets this
            // queue.
            mMesh.sharedMaterial.renderQueue = absoluteDepth;
        }

        for (int i = 0, imax = mParent.childCount; i < imax; ++i)
        {

            SetRenderQueue(mParent.GetChild(i));
        }
    }
}
