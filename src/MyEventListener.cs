using UnityEngine;

/// <summary>
/// Input events of one object, handed to the delegates set on it. The UI camera sends OnPress,
/// OnClick, OnDrag and OnDragOver to the object under the touch. A delay press reports a press
/// only once it has been held for its delay, and then its release.
/// </summary>
public class MyEventListener : MonoBehaviour
{
    public UIEventListener.VoidDelegate onClick;
    public UIEventListener.BoolDelegate onPress;
    public UIEventListener.VectorDelegate onDrag;
    public UIEventListener.VoidDelegate onDragOver;

    private UIEventListener.BoolDelegate onDelayPress;
    private float delaySeconds;
    private float pressTime = -1;
    private bool delayPressed;

    public static MyEventListener Get(GameObject go)
    {
        MyEventListener listener = go.GetComponent<MyEventListener>();
        if (listener == null)
            listener = go.AddComponent<MyEventListener>();
        return listener;
    }

    /// <summary>
    /// handler gets (go, true) after the press has lasted delayMs milliseconds, and (go, false) on
    /// its release.
    /// </summary>
    public void AddDelayPress(UIEventListener.BoolDelegate handler, int delayMs)
    {
        onDelayPress = handler;
        delaySeconds = delayMs / 1000f;
    }

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null) onPress(gameObject, isPressed);
        pressTime = isPressed ? Time.realtimeSinceStartup : -1;
        if (!isPressed && delayPressed)
        {
            delayPressed = false;
            if (onDelayPress != null) onDelayPress(gameObject, false);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (onDrag != null) onDrag(gameObject, delta);
    }

    void OnDragOver(GameObject draggedObject)
    {
        if (onDragOver != null) onDragOver(gameObject);
    }

    void Update()
    {
        if (pressTime >= 0 && onDelayPress != null && Time.realtimeSinceStartup - pressTime >= delaySeconds)
        {
            pressTime = -1;
            delayPressed = true;
            onDelayPress(gameObject, true);
        }
    }
}
