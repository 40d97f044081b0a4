// Stand-in for NGUI: the controls (UIButtonColor, UIButton, UIToggle, UISlider, UIInput).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NGUI's UIButtonColor also tweens the target's color for each state; this stub keeps only the
/// state.
/// </summary>
public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    State mState = State.Normal;
    public virtual State state { get { return mState; } set { mState = value; } }

    protected virtual void OnPress(bool isPressed)
    {
        if (enabled) state = isPressed ? State.Pressed : State.Normal;
    }
}

// Runs onClick when clicked while enabled; its state shows the matching sprite on the object's UISprite.
public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    string mNormalSprite;
    bool mNormalSet;

    UISprite sprite { get { return GetComponent<UISprite>(); } }

    public string normalSprite
    {
        get
        {
            if (!mNormalSet && sprite != null) { mNormalSprite = sprite.spriteName; mNormalSet = true; }
            return mNormalSprite;
        }
        set
        {
            mNormalSprite = value;
            mNormalSet = true;
            if (state == State.Normal && sprite != null) sprite.spriteName = value;
        }
    }

    public override State state
    {
        get { return base.state; }
        set
        {
            string normal = normalSprite;
            base.state = value;
            if (sprite == null) return;
            switch (value)
            {
                case State.Hover: sprite.spriteName = hoverSprite ?? normal; break;
                case State.Pressed: sprite.spriteName = pressedSprite ?? normal; break;
                case State.Disabled: sprite.spriteName = disabledSprite ?? normal; break;
                default: sprite.spriteName = normal; break;
            }
        }
    }

    protected virtual void OnClick()
    {
        // Only the component's enabled flag counts here, where NGUI also needs an enabled
        // collider.
        if (current != null || !enabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}

/// <summary>
/// Unlike NGUI's toggle, this one has no group and no sprite showing its state.
/// </summary>
public class UIToggle : MonoBehaviour
{
    public static UIToggle current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mIsActive;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (mIsActive == value) return;
            mIsActive = value;
            UIToggle last = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = last; }
        }
    }

    void OnClick() { if (enabled) value = !value; }
}

public class UISlider : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            // The value is only clamped here; NGUI's slider also snaps it to numberOfSteps and
            // moves its foreground and thumb.
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            Notify(onChange);
        }
    }

    // What pressing Enter in the field does.
    public void Submit() { Notify(onSubmit); }

    void Notify(List<EventDelegate> list)
    {
        UIInput last = current;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = last; }
    }
}
