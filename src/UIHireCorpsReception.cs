/// <summary>
/// Dispatches mercenary module responses by command. Each case parses the server json; if result is
/// nonzero it shows the result tip and stops, otherwise it forwards to UIHireCorpsDataMgr.
/// BATTLE_MERCENARY and AUTO_CONTINUATION also parse clientJson as the same CVo types
/// UIHireCorpsRequest builds, to recover the card list or renew type. The waiting indicator is
/// hidden only outside the initial data load and for command values below 10000. The info response
/// also calls GameInitRequest.ReceptionData. Pushed and requested rewards share one handler, and
/// unknown commands are ignored.
/// </summary>
public class UIHireCorpsReception : NetBaseReception<UIHireCorpsReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        HireCorpsCmd cmd = (HireCorpsCmd)mCmd;
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData)
        {
            if ((int)cmd < 10000)
                UIWaiting.Hide();
        }
        switch (cmd)
        {
            case HireCorpsCmd.GET_MERCENARY_INFO:
                {
                    UIHireCorpsNetVo.GetMercenaryInfoSVo vo = Util.ToObject<UIHireCorpsNetVo.GetMercenaryInfoSVo>(json);
                    UIHireCorpsDataMgr.instance.GetMercenaryInfo(vo);
                    GameInitRequest.ReceptionData();
                }
                break;
            case HireCorpsCmd.GET_MERCENARY_REWARD:
                {
                    UIHireCorpsNetVo.GetMercenaryRewardSVo vo = Util.ToObject<UIHireCorpsNetVo.GetMercenaryRewardSVo>(json);
                    if (vo.result != 0)
                    {
                        NetResultCode.TipResult(vo.result);
                        return;
                    }
                    UIHireCorpsDataMgr.instance.GetMercenaryReward(vo);
                }
                break;
            case HireCorpsCmd.BATTLE_MERCENARY:
                {
                    UIHireCorpsNetVo.BattleMercenarySVo vo = Util.ToObject<UIHireCorpsNetVo.BattleMercenarySVo>(json);
                    if (vo.result != 0)
                    {
                        NetResultCode.TipResult(vo.result);
                        return;
                    }
                    UIHireCorpsNetVo.BattleMercenaryCVo clientVo = Util.ToObject<UIHireCorpsNetVo.BattleMercenaryCVo>(clientJson);
                    UIHireCorpsDataMgr.instance.BattleMercenary(vo.endTime,clientVo.mercenaryList);
                }
                break;
            case HireCorpsCmd.AUTO_CONTINUATION:
                {
                    CommonResult vo = Util.ToObject<CommonResult>(json);
                    if (vo.result != 0)
                    {
                        NetResultCode.TipResult(vo.result);
                        return;
                    }
                    UIHireCorpsNetVo.AutoContinuationCVo clientVo = Util.ToObject<UIHireCorpsNetVo.AutoContinuationCVo>(clientJson);
                    UIHireCorpsDataMgr.instance.AutoContinuation(clientVo.type);
                }
                break;
            case HireCorpsCmd.PUSH_MERCENARY_REWARD:
                {
                    UIHireCorpsNetVo.GetMercenaryRewardSVo vo = Util.ToObject<UIHireCorpsNetVo.GetMercenaryRewardSVo>(json);
                    if (vo.result != 0)
                    {
                        NetResultCode.TipResult(vo.result);
                        return;
                    }
                    UIHireCorpsDataMgr.instance.GetMercenaryReward(vo);
                
                }
                break;
            default:
                break;
        }
    }
}
