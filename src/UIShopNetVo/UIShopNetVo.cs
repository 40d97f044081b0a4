/*
 * Plain data classes for shop traffic with the server: a buy request by shop id, the goods list
 * with each item's remaining buy count and the number of refreshes used, and the chest-opening
 * request and its reply.
 */
using System.Collections.Generic;

namespace UIShopNetVo
{
    //商城
    public class BuyItemCVo
    {
        public int shopId;
    }

   


    //普通商品
    public class shopGoodsVo
    {
        public int id;
        public int canBuyNum;
    }

    //商店信息
    public class GetShopInfoSVo
    {
        public List<shopGoodsVo> goodsList = new List<shopGoodsVo>();
        //已刷新次数
        public int refreshShopNum;
    }

    //打开宝箱
    public class OpenTreasureCVo
    {
        //宝箱类型ID
        public int tresureType;
    }

    /// <summary>
    /// Inherits from CommonResult, so the reply also carries that shared result.
    /// </summary>
    public class OpenTreasureSVo : CommonResult
    {
        //宝箱类型ID
        public int tresureType;
        //下个冒险币开宝箱免费时间，没有冒险币开的是免费宝箱的时候这个才有值
        public long nextFreeOpenTime;
        //奖励
        public RewardResultVo rewardResultVo;
    }
}
