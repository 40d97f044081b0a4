/*
 * Static helpers for the transition spinner panel. ShowPanel shows the spinner and, one frame
 * later through TimerManager, posts Open_View for the requested panel.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 便捷显隐中间界面转圈的工具类
/// 作用：切换界面的时候提供一个短暂的界面过度
///</summary>
public class UIPanelWaiting 
{

    public static void Show()
    {
        UIManager.Instance.ShowPanel<UIPanelWaitingPanel>(EPanelID.PanelWaiting);
    }

    public static void ShowPanel(EPanelID panelId)
    {
        Show();
        // The open is posted one frame after the spinner is shown rather than in the same call.
        TimerManager.instance.DoFrameOnce(1,()=> { MessageCenter.PostMessage(EMessage.Open_View, panelId); }, false);
    }

    public static void Hide()
    {
        UIManager.Instance.ClosePanel(EPanelID.PanelWaiting);
    }
}
