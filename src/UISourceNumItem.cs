/*
 * Floating "+N" number shown when resources are gained. Awake finds the bitmap font and the tweens
 * under the "Build" child and destroys the object when the alpha tween finishes. Each frame,
 * Update projects a world position to the screen and then into UI camera space. It follows the
 * actor's modelTop when an actor is set, and the fixed target otherwise.
 */
using UnityEngine;
using battle;

public class UISourceNumItem : MonoBehaviour
{
    private HBattleActor actor;
    private Vector3 target;
    private BitmapFont font;
    private TweenPosition tp;
    private TweenAlpha ta;

    void Awake()
    {
        font = GameObjectUtil.FindChildComponent<BitmapFont>(transform, "Build/Build");
        tp = GameObjectUtil.FindChildComponent<TweenPosition>(transform, "Build");
        ta = GameObjectUtil.FindChildComponent<TweenAlpha>(transform, "Build");
        ta.AddOnFinished(() =>
            {
                Destroy(gameObject);
            });
    }

    void Update()
    {
        if (Camera.main != null)
        {
            Vector3 result = Camera.main.WorldToScreenPoint(target);
            if (actor != null)
            {
                result = Camera.main.WorldToScreenPoint(actor.modelTop.position);
            }
            // Depth is zeroed before the point is converted back through the UI camera.
            result.z = 0;
            result = UICamera.mainCamera.ScreenToWorldPoint(result);
            transform.position = result;
        }
    }

    public void SetTarget(Vector3 target)
    {
        this.target = target;
    }

    public void SetActor(HBattleActor actor)
    {
        this.actor = actor;
    }

    public void UpdateNum(MoneyType source, int num)
    {
        switch (source)
        {
            case MoneyType.Gold:
                // Example: Gold with 50 shows "+50G", TeamExp shows "+50EXP", and any other type
                // shows only "+50".
                font.text = string.Format("+{0}G", num);
                break;
            case MoneyType.TeamExp:
                font.text = string.Format("+{0}EXP", num);
                break;
            default:
                font.text = string.Format("+{0}", num);
                break;
        }
    }
}
