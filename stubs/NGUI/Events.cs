// Stand-in for NGUI: EventDelegate, UIEventListener and the UICamera that delivers clicks.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    public bool oneShot;
    Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.mCallback == callback) return d;
        EventDelegate ed = new EventDelegate(callback);
        ed.oneShot = oneShot;
        list.Add(ed);
        return ed;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ed)
    {
        if (list == null || ed == null || list.Contains(ed)) return;
        list.Add(ed);
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return;
        list.Clear();
        if (callback != null) list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ed)
    {
        return list != null && list.Remove(ed);
    }

    // Runs each delegate in order; a delegate may change the list while it runs, and one-shot
    // delegates leave the list after their call.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate d = list[i];
            if (d != null)
            {
                d.Execute();
                if (i >= list.Count) break;
                if (list[i] != d) continue;
                if (d.oneShot) { list.RemoveAt(i); continue; }
            }
            ++i;
        }
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOver;

    protected virtual void OnClick() { if (onClick != null) onClick(gameObject); }
    protected virtual void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    protected virtual void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    protected virtual void OnDragOver(GameObject draggedObject) { if (onDragOver != null) onDragOver(gameObject); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

// The input loop: a press, a release and a click go to the touched object by SendMessage, as
// the touch input does; the host calls Click/Press in place of a real touch.
public class UICamera : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public static VoidDelegate onClick;

    static readonly List<UICamera> list = new List<UICamera>();

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    public static Camera mainCamera
    {
        get
        {
            foreach (UICamera c in list)
                if (c != null && c.enabled && c.gameObject.activeInHierarchy) return c.cachedCamera;
            return null;
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // NGUI reaches a widget through its collider: an object whose collider is turned off takes no press,
    // release, click or drag; one with no collider is reached.
    public static bool Press(GameObject go, bool pressed)
    {
        Collider collider = go == null ? null : go.GetComponent<Collider>();
        if (go == null || !go.activeInHierarchy || collider != null && !collider.enabled) return false;
        go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    // A finger put on the object, moved by delta and lifted.
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!Press(go, true)) return false;
        go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnDragOver", go, SendMessageOptions.DontRequireReceiver);
        Press(go, false);
        return true;
    }

    public static bool Click(GameObject go)
    {
        if (!Press(go, true)) return false;
        Press(go, false);
        if (!go.activeInHierarchy) return false;
        if (onClick != null) onClick(go);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }
}
