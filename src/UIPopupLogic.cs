/*
 * Subscribes the popup panel's RefreshPanel to the popup refresh message while it observes, and
 * removes that same subscription when it stops.
 */
using UIFramework;

public class UIPopupLogic : UIBaseLogic<UIPopupPanel>
{
    public UIPopupLogic()
    {
    }

    protected override void InitPanel()
    {
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Refresh_Popup, panel.RefreshPanel);
        };

        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_Popup, panel.RefreshPanel);
        };
    }
}
