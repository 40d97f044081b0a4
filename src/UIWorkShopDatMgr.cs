/*
 * Caches workshop info from the server and turns it into UI messages. GetWorkShopData stores the
 * reply, opens the building view once if a name plate click set isActive, and posts a harvest tip
 * when stored gold passes a share of the cap. GetGold zeroes the cached gold and shows the
 * collected amount.
 */
using LitJson;
using System.Collections.Generic;

public class UIWorkShopDatMgr : PureSingleton<UIWorkShopDatMgr>, IDispose
{
    public bool isActive;

    List<ItemData> data = new List<ItemData>();

    internal UIWorkShopNetVo.GetWorkShopInfoSVo ShopWorkInfo;


    public UIWorkShopDatMgr()
    {
        DisposeDataMgr.instance.Add(this);
    }



    internal void GetWorkShopData(UIWorkShopNetVo.GetWorkShopInfoSVo vo)
    {
        ShopWorkInfo = vo;


        if (isActive)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Building, BuildingType.WorkShop);
            isActive = false;
        }

        MessageCenter.PostMessage(EMessage.Building_Jindu_Change);

        var workshopCfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(UIMainCityDataMgr.instance.GetBuildingLv(BuildingType.WorkShop));

        if (workshopCfg == null)
        {
            OutLog.Log("WorkShopCfg Id is" + UIMainCityDataMgr.instance.GetBuildingLv(BuildingType.WorkShop));
            return;

            
        }

        // The float casts avoid integer division: 80 gold of a 100 cap gives 0.8, compared with
        // WorldRule.can_show_reward; as ints it would be 0.
        if ((float)vo.currGold / (float)workshopCfg.maxGoldNum > WorldRule.can_show_reward)
        {
            //显示黄金可以获取了
            MessageCenter.PostMessage(EMessage.Building_Can_Show,3);
           
        }
    }


    internal void GetGold(UIWorkShopNetVo.GetGoldSVo vo)
    {
        // Needs ShopWorkInfo from an earlier GetWorkShopData call, the only place it is set.
        ShopWorkInfo.currGold = 0;

        MessageCenter.PostMessage(EMessage.Building_Hide_Tips, 3);

       

        if (data.Count != 0)
        {
            data.Clear();
        }

        data.Add(new ItemData(MoneyType.Gold,vo.goldNum));
        UIGetItemMgr.OpenView(data);

        MessageCenter.PostMessage(EMessage.Building_Jindu_Change);
    }

    public void Dispose()
    {
        
    }
}
