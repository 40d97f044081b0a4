//----------
//洞穴任务请求
//----------

using System.Collections.Generic;
using UnityEngine;

public class UICaveTaskRequest
{
    /// <summary>
    /// Shows the waiting overlay and sends command 1 with the task id and our cards' unique ids.
    /// The reception hides the overlay on any reply except the init push.
    /// </summary>
    public static void RequestBattle(List<long> battleCard, int id)
    {
        UIWaiting.Show();

        CaveBattleNetVo.ToBattleCaveCVo vo = new CaveBattleNetVo.ToBattleCaveCVo();

        vo.taskId = id;

        vo.onBatteList = battleCard;

        GameSocket.SendMessage(ENetModule.CAVEBATTLE, 1, vo, true);

    }


    /// <summary>
    /// These senders post commands 10001 to 10004 on the same module with no body.
    /// </summary>
    public static void PushInitBattle()
    {
        GameSocket.SendMessage(ENetModule.CAVEBATTLE, 10001, null, false);

    }

    public static void PushBattleResult()
    {

        GameSocket.SendMessage(ENetModule.CAVEBATTLE, 10002, null, false);
    }

    public static void PushCardDead()
    {
        GameSocket.SendMessage(ENetModule.CAVEBATTLE, 10003, null, false);
    }

    public static void PushMonsterDead()
    {
        GameSocket.SendMessage(ENetModule.CAVEBATTLE, 10004, null, false);
    }

 
}
