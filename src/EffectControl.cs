/*
 * Also runs in edit mode. Sets the render queue of the renderers found at Awake to the nearest
 * parent NGUI widget's draw-call queue, shifted by m_depth.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EffectControl : MonoBehaviour {
	public UIWidget m_target = null;

	public RenderType m_type;

	public int m_depth;

	public enum RenderType {
		FRONT,
		BACK,
	}

	Renderer[] _renderers;

	int _lastQueue;

	void Awake() {
		_renderers = GetComponentsInChildren<Renderer>();
	}

	void FixedUpdate () {
		if(m_target == null) {
			m_target = NGUITools.FindInParents<UIWidget>(this.gameObject);
		}

		if(m_target == null) {
			return;
		}

		if(m_target.drawCall == null) {
			return;
		}

		if(_renderers == null) {
			return;
		}

		int t_queue = m_target.drawCall.finalRenderQueue;
		// FRONT adds m_depth and BACK subtracts it, so a queue of 3000 with depth 2 gives 3002 or
		// 2998.
		t_queue += m_type == RenderType.FRONT ? m_depth : -m_depth;

		if(_lastQueue != t_queue) {
			_lastQueue = t_queue;
			foreach(Renderer r in _renderers) {
				r.material.renderQueue = _lastQueue;
			}
		}
	}
}
