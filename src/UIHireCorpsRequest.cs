/*
 * Sends mercenary requests on ENetModule.MERCENARY. Each request shows the waiting indicator,
 * which UIHireCorpsReception hides on reply. The payloads built here come back as clientJson,
 * which the reception reads to apply the dispatched ids or the renew type.
 */
using System.Collections.Generic;

public class UIHireCorpsRequest
{
    public static void BattleMercenary(List<long> list, int id, bool isCanRenew)
    {
        UIWaiting.Show();
        UIHireCorpsNetVo.BattleMercenaryCVo vo = new UIHireCorpsNetVo.BattleMercenaryCVo();
        vo.mercenaryList = list;
        vo.isRenew = isCanRenew;
        vo.timeId = id;
        GameSocket.SendMessage(ENetModule.MERCENARY, (int)HireCorpsCmd.BATTLE_MERCENARY, vo, true);
    }

    public static void GetMercenaryInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MERCENARY, (int)HireCorpsCmd.GET_MERCENARY_INFO, null, false);
    }

    public static void GetMercenaryReward()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MERCENARY, (int)HireCorpsCmd.GET_MERCENARY_REWARD, null, false);
    }

    public static void AutoContinuation(bool value)
    {
        UIWaiting.Show();
        UIHireCorpsNetVo.AutoContinuationCVo vo = new UIHireCorpsNetVo.AutoContinuationCVo();
        // True is sent as 2 and false as 1; UIHireCorpsDataMgr.AutoContinuation maps 1 back to no
        // renewal.
        vo.type = value ? 2 : 1;
        GameSocket.SendMessage(ENetModule.MERCENARY, (int)HireCorpsCmd.AUTO_CONTINUATION, vo, true);
    }
}
