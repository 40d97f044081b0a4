/*
 * Subscribes the attack-team panel's RefreshPanel to the attack-item refresh message while it
 * observes, and removes that same handler when it stops.
 */
using UIFramework;

public class UICityAttTeamLogic : UIBaseLogic<UICityAttTeamPanel>
{
    public UICityAttTeamLogic()
        : base()
    {
    }

    protected override void InitPanel()
    {
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Refresh_Att_Item, panel.RefreshPanel);
        };
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_Att_Item, panel.RefreshPanel);
        };
    }
}
