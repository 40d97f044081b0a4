/*
 * Refreshes the principality info panel on the own-country message, subscribing RefreshInfo in the
 * add hook and removing it in the remove hook.
 */
using UIFramework;

public class UIPrincipalityInforLogic : UIBaseLogic<UIPrincipalityInforPanel>
{
    public UIPrincipalityInforLogic()
        : base()
    {
    }

    protected override void InitPanel()
    {
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Refresh_My_Country, panel.RefreshInfo);
        };
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_My_Country, panel.RefreshInfo);
        };
    }
}
