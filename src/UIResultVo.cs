/*
 * Data holders for a reward result: a reward id plus lists of item and card entries. Each entry
 * can look up its own config row by id through BaseCfgHelper.
 */
using System.Collections.Generic;

/// <summary>
/// 一次逻辑处理返回的结果集类
///</summary>
public class RewardResultVo
{
    public int rewardId;
    public List<RewardItemVo> items = new List<RewardItemVo>();
    public List<RewardCardVo> cards = new List<RewardCardVo>();

    public RewardCfg GetReard()
    {
        // Falls back to an empty RewardCfg when no row matches, so this method never returns null.
        // The item and card lookups have no such fallback.
        return BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(rewardId) ?? new RewardCfg();
    }
}

public class RewardItemVo
{
    public int itemId;
    public int num;
    public RewardItemVo() { }
    public RewardItemVo(int itemId, int num)
    {
        this.itemId = itemId;
        this.num = num;
    }
    public ItemCfg GetItem()
    {
        return BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(itemId);
    }
}

public class RewardCardVo
{
    public int cardId;
    public CardCfg GetCard()
    {
        return BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardId);
    }
}

public class CommonResult
{
    public EResultCode result;
}
