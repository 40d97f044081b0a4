/*
 * Caches the most recent RankSVo for each rank type. SetRankData stores a response and broadcasts
 * it as Rank_Data_Update. UpdateRankVo reposts a cached entry or, if none exists, sends a request
 * whose reply returns through SetRankData. Dispose empties the cache.
 */
using System.Collections.Generic;

public class UIRankDataMgr : PureSingleton<UIRankDataMgr>, IDispose
{
    private Dictionary<RankNetVo.ERankType, RankNetVo.RankSVo> rankDic = new Dictionary<RankNetVo.ERankType, RankNetVo.RankSVo>();

    public void SetRankData(RankNetVo.ERankType rankType, RankNetVo.RankSVo sVo)
    {
        // The indexer replaces an earlier response for the same type instead of throwing on a
        // duplicate key.
        rankDic[rankType] = sVo;
        MessageCenter.PostMessage(EMessage.Rank_Data_Update, sVo);
    }

    public void UpdateRankVo(RankNetVo.ERankType rankType)
    {
        if (rankDic.ContainsKey(rankType))
            MessageCenter.PostMessage(EMessage.Rank_Data_Update, rankDic[rankType]);
        else
            UIRankRequest.GetRankInfo(rankType);
    }

    public void Dispose()
    {
        rankDic.Clear();
    }
}
