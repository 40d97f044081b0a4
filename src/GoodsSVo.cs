/*
 * Describes one stack of goods the player holds and loads that item's static config from baseId on
 * first use.
 */
using static GameType;

public class GoodsSVo : CloneBase
{
    /// <summary>
    /// 获得方式:0初始获得,1.通过合成得到,2,拾取所得
    /// </summary>
    public GetWayType wayType;

    /// <summary>
    /// 物品baseId
    /// </summary>
    public int baseId;

    /// <summary>
    /// 物品个数
    /// </summary>
    public int goodsNum;

    /// <summary>
    /// 物品过期时间（ms）
    /// </summary>
    public long effectiveTime;

    /// <summary>
    /// 所属组id
    /// </summary>
    public int group;


    /// <summary>
    /// The cache is filled on the first Cfg read and then kept, so a later change to baseId does
    /// not refresh it. A null lookup result is not cached, so the lookup runs again next time.
    /// </summary>
    ItemCfg cfg;
    public ItemCfg Cfg
    {
        get
        {
            if(cfg == null)
            {
                cfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(baseId);
            }
            return cfg;
        }
    }

    /// <summary>
    /// Lets a GoodsSVo be used wherever a string is expected. For example, baseId 1001 with
    /// goodsNum 3 gives "baseID=1001,Num=3". A null vo throws.
    /// </summary>
    public static implicit operator string(GoodsSVo vo)
    {
        return string.Format("baseID={0},Num={1}", vo.baseId, vo.goodsNum);
    }
}
