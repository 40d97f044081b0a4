/*
 * Base for logic classes that each own one panel type. Show asks UIManager to show the panel, and
 * through the InitPanel callback stores it and lets the subclass wire its handlers. Hide and
 * Destroy act only once a panel exists.
 */
using UIFramework;
using UnityEngine;

public abstract class UIBaseLogic<T> : ILogicBase where T : UIBasePanel, new()
{
    private T _panel;

    protected UIBaseLogic()
    {
    }

    public virtual void Show(EPanelID mPanelId, object[] mData = null)
    {
        UIManager.Instance.ShowPanel<T>(mPanelId, mData, InitPanel);
    }

    private void InitPanel(UIBasePanel mPanel)
    {
        // The cast assumes UIManager hands back the panel of type T requested in Show.
        _panel = (T) mPanel;
        InitPanel();
    }

    protected abstract void InitPanel();

    public virtual void Hide()
    {
        if (IsShow)
        {
            panel.Hide();
        }
    }

    public virtual void Destroy()
    {
        if (panel)
        {
            panel.Destroy();
        }
    }

    public bool IsShow
    {
        get { return _panel != null && _panel.IsShown; }
    }

    public T panel
    {
        get { return _panel; }
    }
}
