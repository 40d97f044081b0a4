/*
 * Static helpers for the network-blocking wait panel. The timeout passed as the panel argument
 * defaults to 15, and isShowing records whether Show or Hide was called last.
 */
using UIFramework;
/// <summary>
/// 便捷显隐调试中的网络阻赛状态界面的工具类
///</summary>
public class UIWaiting 
{
    const float DefaultWaitTime = 15;

    public static void Show()
    {
        // The timeout travels as a boxed float in the data array, matching the float cast in the
        // panel's InitData.
        UIManager.Instance.ShowPanel<UiWaitingPanel>(EPanelID.Waiting, new object[] { DefaultWaitTime });
        isShowing = true;
    }

    /// <summary>
    /// 重载函数
    /// </summary>
    /// <param name="waitTime">等待时间</param>
    public static void Show(float waitTime)
    {
        UIManager.Instance.ShowPanel<UiWaitingPanel>(EPanelID.Waiting, new object[] { waitTime });
        isShowing = true;
    }

    public static void Hide()
    {
        UIManager.Instance.ClosePanel(EPanelID.Waiting);
        // Only Hide resets the flag. A panel closed some other way leaves isShowing true.
        isShowing = false;
    }

    public static bool isShowing = false;
}
