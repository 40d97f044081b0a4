/*
 * Subscribes the city-change panel to Map_Change while it observes, so each map change reloads its
 * whole city list.
 */
using UIFramework;

public class UICahngeCityLogic : UIBaseLogic<UIChangeCityPanel>
{
    protected override void InitPanel()
    {

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Map_Change, panel.RefreshData);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Map_Change, panel.RefreshData);
        };
    }
}
