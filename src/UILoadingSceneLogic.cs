/*
 * Scene-loading counterpart of the loading logic. It listens only for map-loading progress and
 * writes it to its panel while the panel is shown. A static entry point hands updates from other
 * threads to the UI thread through the most recently constructed instance.
 */
using UnityEngine;
using System;

public class UILoadingSceneLogic : UIBaseLogic<UiLoadingScenePanel>
{
    /// <summary>
    /// Set by the constructor. The static updater relies on it.
    /// </summary>
    private static UILoadingSceneLogic instance;
    public UILoadingSceneLogic()
        : base()
    {
        instance = this;
    }

    protected override void InitPanel()
    {
        // Only Loading_Map_Set_Value is subscribed, so general loading progress does not reach
        // this panel.
        this.panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<float, string>(EMessage.Loading_Map_Set_Value, this.SetValue);
        };
        this.panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<float, string>(EMessage.Loading_Map_Set_Value, this.SetValue);
        };
    }

    void SetValue(float v, string description)
    {
        // Updates are ignored while the panel is not shown.
        if (IsShow)
        {
            panel.SetValue(v, description);
        }
    }

    /// <summary>
    /// Exceptions that reach this call are logged, not rethrown to the calling thread.
    /// </summary>
    public static void UpdateProgressBarValue(float v, string description)
    {
        try
        {
            UIThreadEventMgr.SignalUIThread(() =>
            {
                instance.SetValue(v, description);
            });
        }
        catch (System.Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);
        }
    }
}
