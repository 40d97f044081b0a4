/*
 * Holds the message shapes that the goods and package features exchange with the server. In the
 * shown request and reception code, CVo objects are built and sent, and SVo objects are parsed
 * from JSON replies. Several replies extend CommonResult, so a handler can check the result code
 * before it reads the other fields. The classes hold data only, apart from one constructor.
 */
using System.Collections.Generic;
using static GameType;

public class GoodsNetVo
{

    public class SellGoods
    {
        public int itemId;
        public int count;

        /// <summary>
        /// Stores the id under itemId. A list of these in SellGoodsCVo lets one request sell
        /// several different items.
        /// </summary>
        public SellGoods(int id, int count)
        {
            itemId = id;
            this.count = count;
        }
    }

    public class SellGoodsCVo
    {
        public List<SellGoods> sellGoods = new List<SellGoods>();
    }

    public class UseGoodsCVo
    {
        public int itemId;
        public int count;
    }

    public class DeleteGoodsSVo
    {
        public int deleteId;
        public int type;
    } 

    public class BuyPackageSVo : CommonResult
    {
        /// <summary>
        /// 容量上限
        /// </summary>
        public int currPackageLimit;

        /// <summary>
        /// 已购买次数
        /// </summary>
        public int buyPackageCount;
    } 

    public class GoodsChangeSVo
    {
        public int goodsId;

        public int goodsNum;

        /// <summary>
        /// Records how the change came about, using the same GetWayType values as GoodsSVo.wayType.
        /// </summary>
        public GetWayType wayType;

    }

    /// <summary>
    /// Carries the same two capacity fields as BuyPackageSVo alongside the full goods list.
    /// </summary>
    public class GoodsListSVo : CommonResult
    {
        public List<GoodsSVo> goods;

        public int currPackageLimit;

        public int buyPackageCount;
    }

    public class UpgradePackageSVo : CommonResult
    {
        /// <summary>
        /// 升级时间
        /// </summary>
        public long finishTime;
    }

    public class CompoundGoodsCVo
    {

        /// <summary>
        /// 模版id
        /// </summary>
        public int goodsId1;

        /// <summary>
        /// 模版id
        /// </summary>
        public int goodsId2;
    }

    public class CompoundGoodsSVo : CommonResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool isSuccess;

        /// <summary>
        /// 模板id
        /// </summary>
        public int itemId;
    }

    public class UpgradeFinishSVo
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level;

        /// <summary>
        /// 当前容量上限
        /// </summary>
        public int currPackageLimit;
    }

    public class CompoundCrystalCVo
    {
        /// <summary>
        /// 合成目标物的BaseId
        /// </summary>
        public int targetId;

        /// <summary>
        /// 合成目标物的数量
        /// </summary>
        public int targetNum;
    }

    /// <summary>
    /// The reward is a RewardResultVo, so a used item's gains arrive in the same shape as other
    /// rewards.
    /// </summary>
    public class UseGoodsSVo:CommonResult
    {
        public RewardResultVo reward;
    }
}
