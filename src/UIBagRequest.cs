/*
 * Static senders for goods-module requests over GameSocket, each building its command's payload.
 * Every sender except RequestGoodsList first shows the waiting overlay, which UIBagReception hides
 * when the reply arrives outside the initial load.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBagRequest
{
    /// <summary>
    /// 请求背包
    /// </summary>
	public static void RequestGoodsList()
	{
		// Sends no payload and shows no overlay; the reply refills UIBagDataMgr through
		// SetGoodsData.
		GameSocket.SendMessage(ENetModule.GOOD, (int)GoodsCmd.GET_GOOD_LSIT, null);
	}
    /// <summary>
    /// 出售物品
    /// </summary>
    /// <param name="id">物品Id</param>
    /// <param name="count">物品数量</param>
    public static void SellItem(int id, int count)
    {
        UIWaiting.Show();

        GoodsNetVo.SellGoodsCVo tmpNetVo = new GoodsNetVo.SellGoodsCVo();
        tmpNetVo.sellGoods = new List<GoodsNetVo.SellGoods>() { new GoodsNetVo.SellGoods(id, count) };

        GameSocket.SendMessage(ENetModule.GOOD,
            (int)GoodsCmd.SELL_GOOD, tmpNetVo);
    }

    public static void SellItem(List<GoodsSVo> items)
    {
        UIWaiting.Show();

        GoodsNetVo.SellGoodsCVo tmpNetVo = new GoodsNetVo.SellGoodsCVo();
        tmpNetVo.sellGoods = new List<GoodsNetVo.SellGoods>();

        for (int i = 0, iMax = items.Count; i < iMax; i++)
        {
            // One entry per stack with its current count, so two groups of the same item become
            // two entries with the same id.
            tmpNetVo.sellGoods.Add(new GoodsNetVo.SellGoods(items[i].baseId, items[i].goodsNum));
        }

        GameSocket.SendMessage(ENetModule.GOOD,
            (int)GoodsCmd.SELL_GOOD, tmpNetVo);
    }
    /// <summary>
    /// 使用物品
    /// </summary>
    /// <param name="id">物品Id</param>
    /// <param name="count">数量</param>
    public static void UseItem(int id, int count = 1)
    {
        UIWaiting.Show();
        GoodsNetVo.UseGoodsCVo tmpNetVo = new GoodsNetVo.UseGoodsCVo();

        tmpNetVo.itemId = id;
        // count defaults to 1; the reply either shows a tip or opens the reward view.
        tmpNetVo.count = count;
        GameSocket.SendMessage(ENetModule.GOOD,
            (int)GoodsCmd.USE_GOOD, tmpNetVo);
    }

    /// <summary>
    /// 同类物品合成
    /// </summary>
    public static void SynthesisItem(int item1, int item2)
    {
        UIWaiting.Show();
        GoodsNetVo.CompoundGoodsCVo tmpNetVo = new GoodsNetVo.CompoundGoodsCVo();

        // Both stack ids travel in one request; a successful reply opens the compound result
        // panel.
        tmpNetVo.goodsId1 = item1;
        tmpNetVo.goodsId2 = item2;
        GameSocket.SendMessage(ENetModule.GOOD,
            (int)GoodsCmd.COMPOUND_GOOD, tmpNetVo);
    }
    /// <summary>
    /// 购买背包格子
    /// </summary>
    public static void BuyCount()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.GOOD, (int)GoodsCmd.BUY_PACKAGE, null);
    }
    public static void CompoundCrystal(int targetId,int num)
    {
        UIWaiting.Show();
        // Asks for num units of the target; ItemCrystalView sends 1 after checking requirements
        // locally.
        GoodsNetVo.CompoundCrystalCVo cv = new GoodsNetVo.CompoundCrystalCVo();
        cv.targetId = targetId;
        cv.targetNum = num;
        //目标物品数量
        GameSocket.SendMessage(ENetModule.GOOD, (int)GoodsCmd.COMPOUND_CRYSTAL,cv);
    }
}
