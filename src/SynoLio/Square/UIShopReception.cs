/*
 * Handles shop replies from the server by command. A treasure-open reply goes to
 * UIShopDataMgr.OpenTreasure, and a shop-info reply goes to UIShopDataMgr.GetShopInfo. A purchase
 * reply lowers the cached remaining count, posts a shop refresh and shows the gained item or gold.
 * A refresh reply raises the refresh count. Failed results show a tip and stop, and purchases are
 * reported through TDGAUtil.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SynoLio.Square
{
    public class UIShopReception : NetBaseReception<UIShopReception>, INetReception
    {
        public void ProcessNetMessage(int mCmd, string json, string clientJson)
        {
            EShopCmd cmdType = (EShopCmd)mCmd;
            // Closes the waiting box for commands below 10000 unless the initial request batch is
            // running.
            if (!GameInitRequest.isInitRequest && (int)cmdType < 10000)    ///初始化包等待框
            {
                UIWaiting.Hide();
            }

            switch (cmdType)
            {
                case EShopCmd.OPEN_TREASURE:
                    {
                        UIShopNetVo.OpenTreasureSVo vo = Util.ToObject<UIShopNetVo.OpenTreasureSVo>(json);
                        // On failure nothing is stored and no view opens.
                        if (vo.result != EResultCode.success)
                        {
                            NetResultCode.TipResult(vo.result);
                            return;
                        }
                        PureSingleton<UIShopDataMgr>.instance.OpenTreasure(vo);
                        UIWaiting.Hide();

                        // isFree was set by the box row when it sent the request, so only paid
                        // opens are reported, with the box's diamond cost.
                        if (!PureSingleton<UIShopDataMgr>.instance.isFree)
                        {
                            TreasureTypeCfg cfg = BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>.instance.GetCfg(vo.tresureType);
                            TDGAUtil.OnPurchase("抽取宝箱" + cfg.type, 1, cfg.costDiamonds);
                        }
                    }
                    break;
                case EShopCmd.BUG_ITEM:
                    {
                        CommonResult vo = Util.ToObject<CommonResult>(json);
                        if (vo.result != EResultCode.success)
                        {
                            NetResultCode.TipResult(vo.result);
                            return;
                        }
                        // The reply carries only a result, so the goods id is read from
                        // clientJson, the request this reply answers.
                        UIShopNetVo.BuyItemCVo cvo = Util.ToObject<UIShopNetVo.BuyItemCVo>(clientJson);
                        ShopCfg cfg = BaseCfgHelper<ShopCfgHelper, ShopCfg>.instance.GetCfg(cvo.shopId);
                        if (cfg == null)
                        {
                            OutLog.Log("ShopCfg Is Null,The Id Is " + cvo.shopId);
                            return;
                        }
                        // The cached count is lowered locally; no new shop info is requested.
                        PureSingleton<UIShopDataMgr>.instance.shopInfo.goodsList.Find(a => a.id == cvo.shopId).canBuyNum--;
                        MessageCenter.PostMessage(EMessage.Buy_Refresh_Shop);
                        List<ItemData> list = new List<ItemData>();
                        if (cfg.item == null)
                        {
                            // Gold goods give the current Palace level's canGetGold times _num,
                            // for example 500 × 10 = 5000.
                            ItemData data = new ItemData(1, BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace]).canGetGold * cfg._num);
                            list.Add(data);
                            UIGetItemMgr.OpenView(list);
                            list.Clear();
                        }
                        else
                        {
                            list.Add(cfg.Item);
                            UIGetItemMgr.OpenView(list);
                            list.Clear();
                        }
                        
                        // Diamond purchases are reported with the goods id; gold and honor
                        // purchases are reported with their currency.
                        if (cfg.moneyType == MoneyType.Diamonds)
                        {
                            TDGAUtil.OnPurchase("购买物品" + cfg.id, 1, cfg.price);
                        }
                        if (cfg.moneyType == MoneyType.Honor)
                        {
                            TDGAUtil.OnRecordTalkingData(cfg.price, "购买物品", MoneyType.Honor);
                        }
                        if (cfg.moneyType == MoneyType.Gold)
                        {
                            TDGAUtil.OnRecordTalkingData(cfg.price, "购买物品", MoneyType.Gold);
                        }
                    }
                    break;
                case EShopCmd.GET_SHOP_INFO:
                    {
                        UIShopNetVo.GetShopInfoSVo vo = Util.ToObject<UIShopNetVo.GetShopInfoSVo>(json);
                        PureSingleton<UIShopDataMgr>.instance.GetShopInfo(vo);
                    }
                    break;
                case EShopCmd.REFRESH_SHOP:
                    {
                        CommonResult vo = Util.ToObject<CommonResult>(json);
                        // A failed refresh stops here, so the refresh count below rises only on
                        // success.
                        if (vo.result != EResultCode.success)
                        {
                            NetResultCode.TipResult(vo.result);
                            return;
                        }
                        // The count is raised before the lookup, so going from 2 to 3 makes config
                        // 3 supply the reported refreshShop cost.
                        PureSingleton<UIShopDataMgr>.instance.shopInfo.refreshShopNum++;
                        BuyCountCfg bcfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(PureSingleton<UIShopDataMgr>.instance.shopInfo.refreshShopNum);
                        TDGAUtil.OnRecordTalkingData(bcfg.refreshShop, "刷新商店");
                    }
                    break;
            }
        }

    }
}
