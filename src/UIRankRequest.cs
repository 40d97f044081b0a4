/*
 * Shows the waiting indicator and sends a GET_RANK_INFO request for one rank type; UIRankReception
 * hides the indicator when the reply arrives.
 */
using UnityEngine;

public class UIRankRequest
{
    /// <summary>
    /// 获取排行榜数据
    /// </summary>
    public static void GetRankInfo(RankNetVo.ERankType eRankType)
    {
        UIWaiting.Show();
        RankNetVo.RankCVo cVo = new RankNetVo.RankCVo()
        {
            type = eRankType
        };
        GameSocket.SendMessage(ENetModule.RANK, (int)ERankCmd.GET_RANK_INFO, cVo, true);
    }
}
