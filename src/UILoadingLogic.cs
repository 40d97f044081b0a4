/*
 * Keeps the loading panel's progress bar in step with loading progress. The panel's observer hooks
 * subscribe it to progress and map-change messages. A static entry point lets other threads
 * forward progress to the UI thread through the most recently constructed instance. A map change
 * hides the panel only when a city change is pending and the initial requests are no longer
 * running.
 */
using UnityEngine;
using System;

public class UILoadingLogic : UIBaseLogic<UiLoadingPanel>
{
    /// <summary>
    /// Last constructed instance, used by the static updater. It is null until the constructor has
    /// run.
    /// </summary>
    private static UILoadingLogic instance;
    public UILoadingLogic()
        : base()
    {
        instance = this;
    }

    protected override void InitPanel()
    {
        // Subscriptions are tied to the panel's observer hooks, so messages are handled only while
        // the panel has them registered.
        this.panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<float, string>(EMessage.Loading_Set_Value, this.SetValue);
            MessageCenter.AddMessage(EMessage.Map_Change, OnChangeMap);
        };
        this.panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<float, string>(EMessage.Loading_Set_Value, this.SetValue);
            MessageCenter.RemoveMessage(EMessage.Map_Change, OnChangeMap);
        };
    }
   
   void OnChangeMap()
    {
        // Both conditions must hold. The pending city-change flag is reset before hiding, so only
        // one map change consumes it.
        if (PureSingleton<UIMainCityUtil>.instance.isChangeCity && !GameInitRequest.isInitRequest)
        {
            PureSingleton<UIMainCityUtil>.instance.isChangeCity = false;
            Hide();
        }
    }

    void SetValue(float v, string description)
    {
        // Progress that arrives while the panel is hidden is dropped rather than queued.
        if (IsShow)
        {
            panel.SetValue(v, description);
        }
    }

    /// <summary>
    /// The update is routed through the UI thread instead of touching the widgets directly. Any
    /// exception that reaches this call is logged rather than passed to the caller.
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
