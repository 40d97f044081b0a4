/*
 * Handles rank module replies. For GET_RANK_INFO it reads the rank type from the echoed request
 * JSON and the rows from the server JSON, then hands both to UIRankDataMgr. Other command values
 * are ignored.
 */
using UnityEngine;

public class UIRankReception : NetBaseReception<UIRankReception>, INetReception
{

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting indicator stays up during the initial request phase.
        if (!GameInitRequest.isInitRequest)
            UIWaiting.Hide();
        ERankCmd cmd = (ERankCmd)mCmd;
        switch (cmd)
        {
            case ERankCmd.GET_RANK_INFO:
                // The rank type comes from the client's own request, since RankSVo carries none.
                RankNetVo.RankCVo rankCVo = clientJson.ToObject<RankNetVo.RankCVo>();
                RankNetVo.RankSVo sVo = json.ToObject<RankNetVo.RankSVo>();
                PureSingleton<UIRankDataMgr>.instance.SetRankData(rankCVo.type, sVo);
                break;
        }
    }
}
