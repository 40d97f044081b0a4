/*
 * Ties the city info panel to the city-info refresh message: the add and remove observer hooks
 * subscribe and unsubscribe the same BuildRefreshPanel handler.
 */
using UIFramework;

public class UICityInfoLogic : UIBaseLogic<UICityInfoPanel>
{
    public UICityInfoLogic()
        : base()
    {
    }

    protected override void InitPanel()
    {
        //显示城市信息
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Refresh_My_CityInfo, panel.BuildRefreshPanel);
        };
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_My_CityInfo, panel.BuildRefreshPanel);
        };
    }


}
