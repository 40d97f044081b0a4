/*
 * Handles server replies for the goods module: each command's JSON is deserialized and routed into
 * UIBagDataMgr updates, result tips or UI messages. A nonzero result code shows a tip and ends
 * processing of that reply. The bag-list reply also reports back to GameInitRequest while the
 * initial load is running.
 */
using UnityEngine;

public class UIBagReception : NetBaseReception<UIBagReception>, INetReception
{
    public UIBagReception()
        : base()
    {
    }

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Outside the initial load, commands below 10000 hide the waiting overlay that the request
        // methods show; higher commands leave it as it is.
        if (GameInitRequest.isInitRequest == false && mCmd < 10000)
        {
            UIWaiting.Hide();
        }

        switch ((GoodsCmd)mCmd)
        {
            case GoodsCmd.ADD_GOOD:
                {
                    GoodsSVo result = Util.ToObject<GoodsSVo>(json);
                    // AddItem splits and sorts the new stack and raises its gain notifications.
                    PureSingleton<UIBagDataMgr>.instance.AddItem(result);
                }
                break;
            case GoodsCmd.CHANGE_NUM:
                {
                    GoodsNetVo.GoodsChangeSVo result = Util.ToObject<GoodsNetVo.GoodsChangeSVo>(json);
                    // goodsNum is the new total, not a delta; ChangeNum works out the gain itself.
                    PureSingleton<UIBagDataMgr>.instance.ChangeNum(result.goodsId, result.goodsNum, result.wayType);
                }
                break;
            case GoodsCmd.COMPOUND_GOOD:
                {
                    GoodsNetVo.CompoundGoodsSVo compoundGoodsSVo = Util.ToObject<GoodsNetVo.CompoundGoodsSVo>(json);
                    if (compoundGoodsSVo.result != 0)
                    {
                        NetResultCode.TipResult(compoundGoodsSVo.result);
                        return;
                    }
                    // The finish panel receives the target item id and the success flag; the
                    // second message is posted after it.
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CompoundFinished, compoundGoodsSVo.itemId, compoundGoodsSVo.isSuccess);
                    MessageCenter.PostMessage(EMessage.Bag_CompoundFinished);
                }
                break;
            case GoodsCmd.GET_GOOD_LSIT:
                {
                    GoodsNetVo.GoodsListSVo result = Util.ToObject<GoodsNetVo.GoodsListSVo>(json);
                    if (result.result != 0)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    // SetGoodsData runs between the two messages, so Bag_Get_Succes is the one
                    // posted after the new data is stored.
                    MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
                    PureSingleton<UIBagDataMgr>.instance.SetGoodsData(result.goods, result.currPackageLimit, result.buyPackageCount);
                    MessageCenter.PostMessage(EMessage.Bag_Get_Succes);
                    if (GameInitRequest.isInitRequest)
                        GameInitRequest.Reception();
                }
                break;
            case GoodsCmd.SELL_GOOD:
                {
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != 0)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    MessageCenter.PostMessage(EMessage.Bag_Item_Sell_Success);
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.SellItem);
                    UIDialog.Show("ui_sell_succes");
                }
                break;
            case GoodsCmd.USE_GOOD:
                {
                    GoodsNetVo.UseGoodsSVo result = Util.ToObject<GoodsNetVo.UseGoodsSVo>(json);
                    // Posted before the result check, so it fires even when the server reports a
                    // failure.
                    MessageCenter.PostMessage(EMessage.Bag_Item_Use_Success);
                    if (result.result != 0)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    UIGetItemMgr.OpenView(result.reward);
                }
                break;
            case GoodsCmd.DELETE_GOOD:
                {
                    GoodsNetVo.DeleteGoodsSVo result = Util.ToObject<GoodsNetVo.DeleteGoodsSVo>(json);
                    // Drops every stack of the deleted id.
                    PureSingleton<UIBagDataMgr>.instance.RemoveItem(result.deleteId);
                }
                break;
            case GoodsCmd.BUY_PACKAGE:
                //购买背包
                {
                    GoodsNetVo.BuyPackageSVo result = Util.ToObject<GoodsNetVo.BuyPackageSVo>(json);
                    if (result.result != 0)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    PureSingleton<UIBagDataMgr>.instance.RefreshCount(result.currPackageLimit);
                    PureSingleton<UIBagDataMgr>.instance.RefreshBuyCount(result.buyPackageCount);

                    // Capacity and count are updated first; the config looked up by the new count
                    // gives the price of the purchase just made, which matches UIBagUtil.BuyCount
                    // pricing by count + 1 before buying.
                    BuyCountCfg buyCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(result.buyPackageCount);

                    TDGAUtil.OnRecordTalkingData(buyCfg.buyPackage, "购买背包格子");
                }
                break;
            case GoodsCmd.COMPOUND_CRYSTAL:
            {
                //灵晶合成
                CommonResult result = Util.ToObject<CommonResult>(json);
                // Only failures act here: a nonzero code shows a tip, and success does nothing
                // further in this handler.
                if (result.result != 0)
                {
                    NetResultCode.TipResult(result.result);
                    return;
                }
            }
                break;
        }
    }
}
