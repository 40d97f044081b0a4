/*
 * Handles entering the big map from the principality panel, and refreshes the panel's country info
 * when the own-country message arrives.
 */
using UIFramework;
using UnityEngine;

public class UIPrincipalityLogic : UIBaseLogic<UIPrincipalityPanel>
{
    public UIPrincipalityLogic()
        : base()
    {
    }

    protected override void InitPanel()
    {
        panel.OnEnterBigMap = g =>
        {
            // By default the map centers on the player's own city index.
            int cityId = PlayerData.playerVo.cityIndex;
            if (PlayerData.playerVo.countryId == 0)//玩家没有国家
            {
                return;
            }
            // A cityIndex of -1 falls back to the configured position of the player's country, so
            // the map still opens on a valid city id.
            if (PlayerData.playerVo.cityIndex == -1)
            {
                CountryCfg cfg = CountryCfgHelper.instance.GetCfg(PlayerData.playerVo.countryId);
                cityId = cfg.position;
            }

            // The request is sent for the group of the chosen city id, and the big-map view is
            // then queued with that same id.
            UIPrincipalityRequest.EnterBigMap(UIPrincipalityUtil.GetGroup(cityId));
            OpenViewMgr.instance.AddView(EPanelID.MaxMap, cityId);
        };
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.Refresh_My_Country, panel.RefreshCountryInfo);
        };
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_My_Country, panel.RefreshCountryInfo);
        };
    }
}
