/*
 * Static extension helpers for Unity GameObjects, Transforms, cameras and NGUI widgets: hierarchy
 * search, reuse-or-add of components, camera lookup and raycast hit tests, reparenting, cloning
 * and tween-driven animations. Many helpers return null or return early when the receiver is null,
 * but the camera lookups dereference it directly. Hit testing goes through findCam, which tries
 * the layer camera and then a main-camera fallback, and then through isAncestor, which climbs
 * upward from each collider using the parent extension. The drop-bounce animation chains
 * TweenPosition legs from one finish handler that keeps its step counter in captured locals.
 * GetDestObs attaches DestroyObservableComponent on first use and hands out its event stream.
 */
using UnityEngine;

using System.Collections;
using LitJson;
using System;
using System.Collections.Generic;
using UIFramework;
using FRP;

public static class GameObjectExtension
{
	/// <summary>
	/// True only for a non-null object that is active itself and through every ancestor.
	/// </summary>
	public static bool IsTruelyActive(this GameObject go)
    {
        return go != null && go.activeSelf && go.activeInHierarchy;
    }

    public static bool IsTruelyActive(this Transform tran)
    {
        return tran != null && tran.gameObject != null && tran.gameObject.activeSelf && tran.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Tries a direct Transform.Find first. If that misses, or isVisible demands an active match
    /// and the direct hit is inactive, it walks the children depth-first. Recursive calls always
    /// pass isVisible as true. When no acceptable match turns up, the value returned is whatever
    /// the last child's search produced, which can be null or an inactive transform.
    /// </summary>
    public static Transform FindChildRecursive(this Transform tran, string childName, bool isVisible = true)
    {
        Transform ret = null;

        if( tran != null )
        {
            ret = tran.Find(childName);
            if( ret == null || (isVisible && !ret.IsTruelyActive()) )
            {
                for(int i = 0 ; i < tran.childCount ; ++i )
                {
                    Transform child = tran.GetChild(i);
                    ret = FindChildRecursive(child,childName,true);
                    if( ret != null )
                    {
                        if(!isVisible || ret.IsTruelyActive())
                            return ret;
                    }
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// GameObject wrapper. A null receiver or no match gives null.
    /// </summary>
    public static GameObject FindChildRecursive(this GameObject go, string childName, bool isVisible = true)
    {
        GameObject ret = null;
        if( go != null )
        {
            Transform tran = FindChildRecursive(go.transform,childName,isVisible);
            ret = (tran != null)?tran.gameObject:null;
        }

        return ret;
    }
		
	/// <summary>
	/// Returns the camera's existing UICamera or adds one. A null camera gives null.
	/// </summary>
	public static UICamera AddUICamera(this Camera cam)
	{
		if (cam != null) {
			UICamera ui = cam.gameObject.GetComponent<UICamera> ();
			if (ui == null) {
				ui = cam.gameObject.AddComponent<UICamera> ();
				GameDebug.Assert (ui != null, "add UICamera failed");
			}

			return ui;
		} 
		return null;
	}
	
	/// <summary>
	/// Reuses an existing UIWidget and otherwise lets NGUITools.AddWidget create one, then asserts
	/// the result is non-null.
	/// </summary>
	public static UIWidget ReuseOrNGUIAddWidget(this GameObject go){
		
		if (go == null) {
			return null;
		}
		
		UIWidget com = go.GetComponent<UIWidget> ();
		if (com == null) {
			com = NGUITools.AddWidget<UIWidget> (go);
		}
		
		GameDebug.Assert (com != null, "can not add UIWidget");
		
		return com;
	}

    /// <summary>
    /// Generic reuse-or-add: an existing T is returned as is, and at most one new T is added per
    /// call.
    /// </summary>
    public static T ReuseOrAdd<T>(this GameObject go) where T:Component
    {
        if( go != null )
        {
            T com = go.GetComponent<T>();
            if( com == null )
            {
                com = go.AddComponent<T>();
                GameDebug.Assert(com != null,"Add Component failed:{0}",typeof(T));
            }

            return com;
        }
        return null;
    }

    /// <summary>
    /// Asks NGUI for the camera that renders the object's layer. go must not be null.
    /// </summary>
    public static Camera getLayerCam(this GameObject go)
    {
        return NGUITools.FindCameraForLayer(go.layer);
    }

    public static Camera getLayerCam(this Transform tran)
    {
        return NGUITools.FindCameraForLayer(tran.gameObject.layer);
    }

    public static Camera getLayerCam(this UIBasePanel panel)
    {
        return getLayerCam(panel.gameObject);
    }

    public static Camera findCam(this UIBasePanel panel,bool is2D)
    {
        return findCam(panel.gameObject,is2D);
    }

    /// <summary>
    /// After logging a warning it falls back to UICamera.mainCamera for 2D callers and to
    /// Camera.main otherwise, so the result can still be null if neither exists.
    /// </summary>
    public static Camera findCam(this GameObject go,bool is2D)
    {
        Camera cam = getLayerCam(go);
        if(cam == null )
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING,"can not find layer camera for target:{0},layer={1}",go,go.layer);

            if (is2D)
            {
                cam = UICamera.mainCamera;
            }
            else
            {
                cam = Camera.main;
            }
        }
        return cam;
    }

    /// <summary>
    /// True when org is testChild itself or one of its ancestors. The recursion climbs testChild's
    /// parents until it meets org or runs past the root, where parent() yields null and the next
    /// level returns false.
    /// </summary>
    public static bool isAncestor(this GameObject org,GameObject testChild)
    {
        if( testChild == org )
            return true;

        GameObject parentObj = testChild.parent();
        if( parentObj != testChild )
            return isAncestor(org,testChild.parent());

        return false;
    }

    /// <summary>
    /// Casts a ray from the screen point through the target's camera and checks every collider
    /// along it, not just the nearest. A hit on any descendant collider therefore counts even when
    /// another object is in front.
    /// </summary>
    public static bool isHit(this GameObject target,Vector3 pos,bool is2D)
    {
		if (target == null) {
			return false;
		}
		
        Camera cam = findCam(target,is2D);
        GameDebug.Assert(cam != null,"Can not find camera for target:{0},force isHit return true to continue",target);
        // With no camera the assert fires, and the method returns true so the caller can carry on.
        if (cam == null)
        {
            return true;
        }

        Ray ray = cam.ScreenPointToRay(pos);
        RaycastHit[] rets = Physics.RaycastAll(ray);
        foreach(var e in rets)
        {
            if( target.isAncestor(e.collider.gameObject))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike isHit, only the nearest collider along the ray is reported, and whenHit receives that
    /// collider's GameObject whether or not it belongs to target. A miss calls nothing.
    /// </summary>
    public static void simulateHit(this GameObject target,Vector3 pos,Action<GameObject> whenHit,bool is2D)
    {
        Camera cam = findCam(target,is2D);
        GameDebug.Assert (cam != null,"Can not find camera for target:{0}",target);
        if (cam == null) {
            return;
        }
		
		Ray ray = cam.ScreenPointToRay(pos);
		RaycastHit ret;
		if(Physics.Raycast(ray,out ret))
		{
			whenHit(ret.collider.gameObject);
		}
    }

    /// <summary>
    /// Every AddChild overload reduces both sides to Transforms and passes them to
    /// UIUtility.AddChildToTarget.
    /// </summary>
    public static void AddChild(this Transform parent, Transform child)
    {
        UIUtility.AddChildToTarget(parent, child);
    }

    public static void AddChild(this Transform parent, GameObject child)
    {
        UIUtility.AddChildToTarget(parent, child.transform);
    }

    public static void AddChild(this Transform parent, UIBasePanel child)
    {
        UIUtility.AddChildToTarget(parent, child.gameObject.transform);
    }

    public static void AddChild(this GameObject parent, Transform child)
    {
        UIUtility.AddChildToTarget(parent.transform, child);
    }

    public static void AddChild(this GameObject parent, GameObject child)
    {
        UIUtility.AddChildToTarget(parent.transform, child.transform);
    }

    public static void AddChild(this GameObject parent, UIBasePanel child)
    {
        UIUtility.AddChildToTarget(parent.transform, child.gameObject.transform);
    }

    public static void AddChild(this UIBasePanel parent, Transform child)
    {
        UIUtility.AddChildToTarget(parent.gameObject.transform, child);
    }

    public static void AddChild(this UIBasePanel parent, GameObject child)
    {
        UIUtility.AddChildToTarget(parent.gameObject.transform, child.transform);
    }

    public static void AddChild(this UIBasePanel parent, UIBasePanel child)
    {
        UIUtility.AddChildToTarget(parent.gameObject.transform, child.gameObject.transform);
    }

    /// <summary>
    /// DestroyImmediate removes each object at once rather than at the end of the frame. A null
    /// collection is ignored.
    /// </summary>
    public static void DestroyComs(ICollection<UnityEngine.Object> coms)
    {
        if (coms != null)
        {
            foreach (var e in coms)
            {
                MonoBehaviour.DestroyImmediate(e);
            }
        }
    }

    /// <summary>
    /// UI坐标
    /// </summary>
    /// <param name="tf"></param>
    /// <returns></returns>
    public static Vector3 UIPosition(this Transform tf)
    {
        // Converts a world position into UI-root units by dividing by the root's x scale, which is
        // applied to all three axes. With a root scale of 0.0025, a world x of 1 becomes 400.
        return tf.position / Engine.Instance.uiRoot.transform.localScale.x;
    }

    /// <summary>
    /// Stops after Count - 1 destructions, so the last element in enumeration order survives. With
    /// three components, the first two are destroyed and the third stays. Collections of zero or
    /// one are left untouched.
    /// </summary>
    public static void DestroyComsLeaveOne(ICollection<UnityEngine.Object> coms)
    {
        if (coms != null)
        {
            int count = 0;
            int len = coms.Count;
            if (len <= 1)
            {
                return;
            }
            foreach (var e in coms)
            {
                MonoBehaviour.DestroyImmediate(e);
                ++count;
                if (count == len - 1)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Keeps one T component on go and destroys the others.
    /// </summary>
    public static void DestroyComsLeaveOne<T>(this GameObject go) where T : Component
    {
        if (go == null)
        {
            return;
        }

        T[] coms = go.GetComponents<T>();
        DestroyComsLeaveOne(coms);
    }

    public static void DestroyComs<T>(this GameObject go) where T:Component
    {
        if( go == null )
        {
            return ;
        }

        T[] coms = go.GetComponents<T>();
        DestroyComs(coms);
    }
    
    public static void DestroyComs<T>(this Transform tf) where T:Component
    {
        if( tf == null )
        {
            return ;
        }

        T[] coms = tf.GetComponents<T>();
        DestroyComs(coms);
    }

    /// <summary>
    /// Collects direct children only, in sibling order. A null target gives an empty list.
    /// </summary>
    public static ICollection<GameObject> GetAllChild(this GameObject _target)
    {
        LinkedList<GameObject> _children = new LinkedList<GameObject>();

        if (_target != null)
        {
            foreach (Transform child in _target.transform)
            {
                _children.AddLast(child.gameObject);
            }
        }

        return _children;
    }

    /// <summary>
    /// Calls the UIEventListener onClick delegate directly with target as the sender, simulating a
    /// click without input. Returns false and logs in red when target is null, has no listener or
    /// has no handler.
    /// </summary>
    public static bool CallOnClick(this GameObject target)
    {
        bool ret = false;
        if (target != null)
        {
            UIEventListener panel = target.GetComponent<UIEventListener>();
            if (panel != null && panel.onClick != null)
            {
                ret = true;
                panel.onClick(target);
            }
        }

        if (!ret)
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "failed to call target {0} onclick event", target);
        }
		
		return ret;
    }

    /// <summary>
    /// Same test as CallOnClick, but it neither invokes nor logs.
    /// </summary>
    public static bool CanReceiveOnClickEvent(this GameObject target)
    {
        if (target != null)
        {
            UIEventListener panel = target.GetComponent<UIEventListener>();
            if (panel != null)
            {
                return panel.onClick != null;
            }
        }
        return false;
    }

    /// <summary>
    /// The child lookup goes through FindCom, so childComponentName must be a direct child name or
    /// a path, not a name searched recursively. A miss returns null rather than a listener.
    /// </summary>
    public static MyEventListener GetEvtListener(this GameObject UIcomponent, string childComponentName=null)
    {
        GameObject obj = null;
        if (childComponentName != null)
            obj = UIcomponent.FindCom(childComponentName);
        else
            obj = UIcomponent;
        return obj != null ? MyEventListener.Get(obj) : null;
    }

    /// <summary>
    /// Returns null for a null object or a root object; isAncestor relies on this to stop climbing.
    /// </summary>
    public static GameObject parent(this GameObject UIcomponent)
    {
        if( UIcomponent == null || UIcomponent.transform == null || UIcomponent.transform.parent == null )
            return null;
        return UIcomponent.transform.parent.gameObject;
    }
	
    public static GameObject FindCom(this GameObject UIcomponent, string childComponentName)
    {
		if (UIcomponent == null) {
			return null;	
		}

		// Transform.Find matches a direct child name or a slash-separated path, not a deeper
		// descendant by name alone.
		Transform tf = UIcomponent.transform.Find (childComponentName);
		return tf != null ? tf.gameObject : null;
    }

	public static T FindThenScript<T>(this GameObject UIcomponent, string childComponentName) where T:Component
	{
        if (UIcomponent == null)
        {
            return null;
        }

        Transform tf = UIcomponent.transform.Find(childComponentName);
        return tf != null ? tf.GetComponent<T>() : null;
	}

    public static GameObject CloneGO(this GameObject origin,bool reset = true)
    {
        if( origin == null )
        {
            return null;
        }

        // Clones under origin's own parent, so an origin at the root has no parent and yields
        // null.
        return CloneGO(origin,origin.parent(),reset);
    }
	
	/// <summary>
	/// Instantiates a copy, copies the layer and parents the copy under parent. With reset, local
	/// position and rotation are zeroed and scale is set to one. Without reset, the copy keeps the
	/// world placement it has after reparenting.
	/// </summary>
	public static GameObject CloneGO(this GameObject origin,GameObject parent,bool reset = true)
	{
        if( origin == null || parent == null )
        {
            return null;
        }
        GameObject newObject = MonoBehaviour.Instantiate(origin) as GameObject;
        if (newObject != null)
        {
			Transform ts = newObject.transform;
            newObject.layer = origin.layer;
            ts.parent = parent.transform;
            if( reset )
            {
                ts.localPosition = Vector3.zero;
                ts.localRotation = Quaternion.identity;
                ts.localScale = Vector3.one;
            }
        }

        return newObject;
	}

	/// <summary>
	/// A null source is ignored, and go is checked inside InitTransform.
	/// </summary>
	public static void InitTransformByGO(this GameObject go, GameObject copyTransform)
	{
		if(copyTransform == null)
		{
			return;
		}
		
		go.InitTransform(copyTransform.transform);
	}
	
	public static void InitTransform(this GameObject go, Transform initState)
	{
		if(go == null || initState == null)
		{
			return;
		}
		
		Transform tran = go.transform;
		// Position and rotation are copied in world space, while scale is copied as the local
		// value.
		tran.position = initState.position;
		tran.rotation = initState.rotation;
		tran.localScale = initState.localScale;
	}

	/// <summary>
	/// Tweens alpha from its current value to the target alpha over duration seconds.
	/// </summary>
	public static void StartTweenAlpha(this GameObject go,float duration,float alpha,Action onFinished)
	{
		if (go == null) {
			return;	
		}

        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go,duration);
        comp.from = comp.value;
        comp.to = alpha;
        // A non-positive duration jumps straight to the end value, disables the tweener and calls
        // onFinished synchronously.
        if( duration <= 0 )
        {
            comp.Sample(1.0f,true);
            comp.enabled = false;
            if( onFinished != null )
                onFinished();
            return;
        }
		if( onFinished != null )
		{
            // The lambda captures the variable tmp, not its first value. When the callback runs,
            // tmp holds the delegate registered below, so RemoveOnFinished removes that exact
            // entry.
            EventDelegate tmp = new EventDelegate();
            var theCoreFunc = new EventDelegate.Callback(
                () =>
                {
                    onFinished();
                    comp.RemoveOnFinished(tmp);
                });
            tmp = new EventDelegate(theCoreFunc);
            tmp.oneShot = true;
            comp.AddOnFinished(tmp);
        }
	}

	/// <summary>
	/// Relative rotation: with a current y of 30 and an angle of 90, the target y is 120.
	/// </summary>
	public static void AniRotateDeltaY(this GameObject go,float angle,float duration,Action onfinished )
	{
		if( go == null )
		{
			return ;	
		}

		Vector3 eularAngle = go.transform.eulerAngles;
		AniRotateToY(go,eularAngle.y + angle,duration,onfinished);
	}

	public static void AniRotateToY(this GameObject go,float angle,float duration,Action onfinished )
	{
		if( go == null )
		{
			return ;	
		}

		// Reuses an existing TweenRotation and records whether one had to be added.
		TweenRotation tweenRotation = go.GetComponent<TweenRotation>();
		bool addTween = tweenRotation == null;
		if( tweenRotation == null )
		{
			tweenRotation = go.AddComponent<TweenRotation>();
		}

		// Starts from the current Euler angles and changes only y, keeping x and z.
		tweenRotation.from = go.transform.eulerAngles;
		Vector3 to = go.transform.eulerAngles;
		to.y = angle;
		tweenRotation.to = to;
		tweenRotation.duration = duration;

		// Before calling the user callback, the handler swaps onFinished for an empty list so the
		// handlers added here are not left on the component.
		if( onfinished != null )
			tweenRotation.AddOnFinished(()=>{tweenRotation.onFinished = new List<EventDelegate>();onfinished();});

		// A tweener added by this call is destroyed when it finishes; a tweener that already
		// existed is left in place.
		if( addTween )
		{
			tweenRotation.AddOnFinished(()=>{GameObject.Destroy(tweenRotation);});
		}
		// Resetting before Play restarts from `from`, even if the tweener has run before.
		tweenRotation.ResetToBeginning();
		tweenRotation.Play();
	}

    /// <summary>
    /// 开始掉落。采用迭代算法的掉落动效。当前位置处掉落,依次还会反弹，次数按系数递减。
    /// </summary>
    /// <param name="go"></param>
    /// <param name="damping"> 掉落系数，表示后一次掉落是前一次的倍数。合理取值范围(0,1)，不宜接近端点。1是表示匀速传播。</param>
    /// <param name="threshold">最低门槛。达不到该距离的反弹，都不会被执行。</param>
    /// <param name="DropingCount">最高掉落次数</param>
    /// <param name="yDelta">初始下落的距离</param>
    /// <param name="deltaTime">初始掉落的时间间隔</param>
    /// <param name="onFinishedAll">掉落动作全部完成之后的回调方法</param>
    /// <returns></returns>
    public static TweenPosition BeginDropingEffect(this GameObject go, float damping, float threshold, uint DropingCount, float yDelta, float deltaTime, Action onFinishedAll = null)
    {
        if (go == null)
        {
            return null;
        }
        // DropingCount is unsigned, so this rejects only zero.
        if (DropingCount <= 0)
        {
            throw new Exception("illegal DropingCount value: it must satisfy 0 < DropingCount");
        }
        if (deltaTime <= 0)
        {
            throw new Exception("illegal deltaTime value: it must satisfy 0 < deltaTime");
        }
        // Both values must be positive and threshold must not exceed yDelta; equal values pass and
        // give a single bounce.
        if (yDelta <= 0 || threshold <= 0 || yDelta < threshold)
        {
            throw new Exception("illegal yDelta or threshold value: it must satisfy 0 < threshold < yDelta");
        }
        // 掉落系数:必须在(0,1)之间，非1的情况下也不能让日志函数输出无穷大。这样可以保证掉落是衰减传播的状态。
        if (damping <= 0 || damping >= 1)
        {
            throw new Exception("illegal damping value: it must between zero and one, and it must not very near one");
        }
        double Lndamping = Math.Log(damping);
        // Rejects damping so close to one that its logarithm is effectively zero, which would make
        // the division below blow up.
        if (Math.Abs(Lndamping) < 1e-10f)
        {
            throw new Exception("illegal damping value: it must between zero and one, and it must not very near one");
        }
        // 当前反弹时，跳震的距离小于阈值时，停止跳震。作为一个数学计算约束条件如下:
        // yDelta*Math.Pow(damping, n) >= threshold
        //  Math.Pow(damping, n) >= threshold / yDelta
        // x * ln(a) = ln(b) && 两边同时除以 ln(a)
        //  x = ln(b) / ln(a)
        //  n = ln(threshold/yDelta) / ln(damping)
        //  随着 0 < n && n向+∞ 取值, yDelta*Math.Pow(damping, n) 不断变小直至 threshold
        uint tCount = (uint)Math.Floor(Math.Log(threshold / yDelta) / Lndamping) + 1;
        // DropingCount caps the computed count.
        tCount = Math.Min(tCount, DropingCount);

        Vector3[] tracePosDelta = new Vector3[tCount];
        tracePosDelta[0] = new Vector3(0, yDelta, 0);
        float[] traceTimed = new float[tCount];
        traceTimed[0] = deltaTime;
        // Each step shrinks height and duration by the same factor; only y is set, so x and z stay
        // zero. With deltaTime 0.4 and the example above, the legs last 0.4, 0.2, 0.1 and 0.05
        // seconds.
        for (uint idx = 1; idx < tCount; idx++)
        {
            tracePosDelta[idx].y = tracePosDelta[idx - 1].y * damping;
            traceTimed[idx] = traceTimed[idx - 1] * damping;
        }
        return BeginDropingEffect(go, tracePosDelta, traceTimed, onFinishedAll);
    }

    /// <summary>
    /// 开始掉落。执行的是显示给定的掉落轨迹效果。
    /// </summary>
    /// <param name="go"></param>
    /// <param name="tracePosDelta">掉落距离的数组</param>
    /// <param name="traceTimed">掉落时间间隔的数组。</param>
    /// <param name="onFinishedAll">掉落动作全部完成之后的回调方法</param>
    /// <returns></returns>
    public static TweenPosition BeginDropingEffect(this GameObject go, Vector3[] tracePosDelta, float[] traceTimed, Action onFinishedAll = null)
    {
        if (go == null)
        {
            return null;
        }
        if (tracePosDelta == null || traceTimed == null || tracePosDelta.Length > traceTimed.Length)
        {
            throw new Exception("illegal arguments: tracePosDelta or traceTimed array is not correctly set");
        }

        // The legs alternate: rise from the start by tracePosDelta[i] over traceTimed[i], return
        // to the start over the same time, then move on to i + 1. upDirection and validCount are
        // captured by the handler and carry this state between finish events.
        bool upDirection = true;
        uint validCount = 0;
        // destination is the starting local position, and every fall returns there.
        Vector3 destination = go.transform.localPosition;
        TweenPosition tp = TweenPosition.Begin(go, traceTimed[validCount], destination + tracePosDelta[validCount]);
        EventDelegate.Callback bouncingFunc = (()=>
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "Count={0},upDirection={1}", validCount, upDirection);
                // Flipping first makes a finished rise lead to a fall and a finished fall lead to
                // the next rise.
                upDirection = !upDirection;
                if (!upDirection)
                {
                    tp = TweenPosition.Begin(go, traceTimed[validCount], destination);
                }
                else
                {
                    // The index advances only after a fall. With two entries the legs run rise 0,
                    // fall 0, rise 1, fall 1, then finish.
                    validCount++;
                    if (validCount < tracePosDelta.Length)
                    {
                        tp = TweenPosition.Begin(go, traceTimed[validCount], destination + tracePosDelta[validCount]);
                    }
                    else
                    {
                        // Clear TweenPosition's onFinished list and Call the given callback method
                        tp.onFinished = new List<EventDelegate>();
                        if (onFinishedAll != null)
                        {
                            onFinishedAll();
                        }
                    }
                }
            });
        // The list is cleared before the single bouncing handler is attached, so earlier finish
        // handlers on this tweener do not run between legs.
        tp.onFinished = new List<EventDelegate>();
        tp.AddOnFinished(bouncingFunc);
        return tp;
    }

    /// <summary>
    /// to make a destroy-observable object that port as the first event which is the destroyed message, after the GameObject is destroyed
    /// </summary>
    /// <returns>an event stream object</returns>
    /// <param name="go">the destroy-observable object</param>
    public static IEventStream<FP.Dummy> GetDestObs(this GameObject go)
    {
        // Reuses an existing DestroyObservableComponent, so repeated calls share one stream. A
        // null go gives null.
        if (go == null)
        {
            return null;
        }
        DestroyObservableComponent comp = go.GetComponent<DestroyObservableComponent>();
        if (comp == null)
        {
            comp = go.AddComponent<DestroyObservableComponent>();
        }
        return comp.destObs;
    }
}

/// <summary>
/// MonoBehaviour that owns one DestroyObservable, created along with the component, and exposes its
/// event stream through IDestroyObservable.
/// </summary>
public sealed class DestroyObservableComponent : MonoBehaviour, IDestroyObservable
{
    private DestroyObservable proxyDestObs = DestroyObservable.Create();

    public DestroyObservableComponent()
    {
    }
    /// <summary>
    /// The finalizer only drops the reference.
    /// </summary>
    ~DestroyObservableComponent()
    {
        proxyDestObs = null;
    }
    public IEventStream<FP.Dummy> destObs
    {
        get { return proxyDestObs.destObs; }
    }

}
