/*
 * Keeps the latest ashram state from the server and reacts to it. On an info reply it stores the
 * state, opens the building view if isActive was set, and notifies progress listeners. It also
 * raises a reward tip once stored experience passes a configured fraction of the level's maximum.
 * Collecting experience resets the stored amount and shows the amount gained in the item popup.
 */
using System.Collections.Generic;
using UIFramework;

public class UIAshramDatMgr : PureSingleton<UIAshramDatMgr>, IDispose
{
    public bool isActive;
    private List<ItemData> data = new List<ItemData>();

    internal UIAshramNetVo.GetAshramInfoSVo AshramInfo;



    /// <summary>
    /// Registers itself with DisposeDataMgr when the singleton is created.
    /// </summary>
    public UIAshramDatMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    internal void GetWorkShopData(UIAshramNetVo.GetAshramInfoSVo vo)
    {
        AshramInfo = vo;
        // isActive works as a one-shot flag. When it is true, this reply opens the building view
        // and the flag is cleared, so later info replies only update data.
        if (isActive)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Building, BuildingType.Ashram);
            isActive = false;
        }
        MessageCenter.PostMessage(EMessage.Building_Jindu_Change);
        AshramCfg cfg= BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.GetBuildingLv(BuildingType.Ashram));
        if(cfg == null)
        {
            OutLog.Log("AshramCfg Id is" + PureSingleton<UIMainCityDataMgr>.instance.GetBuildingLv(BuildingType.Ashram));
            return;
        }
        // The float cast keeps the division fractional. For example, currExp 60 with maxExpNum 100
        // gives 0.6, which raises the tip when can_show_reward is below 0.6.
        if ((float)vo.currExp / cfg.maxExpNum > WorldRule.can_show_reward)
        {
            MessageCenter.PostMessage(EMessage.Building_Can_Show, 2);
        }
    }

    internal void GetEXP(UIAshramNetVo.GetExpSVo vo)
    {
        // AshramInfo must already be set by GetWorkShopData; otherwise this line throws.
        AshramInfo.currExp = 0;
        MessageCenter.PostMessage(EMessage.Building_Hide_Tips, 2);
        // The data list is shared across popups, so it is emptied first so that only this
        // collection's experience is shown.
        if (data.Count != 0)
        {
            data.Clear();
        }
        data.Add(new ItemData(MoneyType.TeamExp, vo.expNum));
        UIGetItemMgr.OpenView(data);
        MessageCenter.PostMessage(EMessage.Building_Jindu_Change);
    }

    public void Dispose()
    {
        
    }
}
