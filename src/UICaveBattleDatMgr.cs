//----------
//洞窟任务战斗数据管理,
//----------

using UnityEngine;

/// <summary>
/// Holds the running cave battle's state. Its constructor registers the instance with
/// DisposeDataMgr.
/// </summary>
public class UICaveBattleDatMgr : PureSingleton<UICaveBattleDatMgr>, IDispose
{

    internal CaveBattleNetVo.PushInitCaveBattleSVo caveBattleVo;

    internal CaveTaskCfg caveTask;

    internal int cardId;

    internal int monsterId;

    public UICaveBattleDatMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// Stores the init message and marks each of our cards found by unique id as CaveTaskBattle, so
    /// CardVo.CurrentState reports CaveTask. It then loads the task config and asks for the mission
    /// view, flags and reward position to be opened or updated.
    /// </summary>
    internal void PushInitCaveBattle(CaveBattleNetVo.PushInitCaveBattleSVo vo)
    {

        caveBattleVo = vo;

        vo.ourarmy.ForEach(a =>
        {
            var cardVo = PureSingleton<UICardDataMgr>.instance.GetCardOnly(a);
            // Ids with no matching card are skipped.
            if (cardVo != null)
                cardVo.battleType = GameType.BattleType.CaveTaskBattle;
        });

        caveTask = BaseCfgHelper<CaveTaskCfgHelper, CaveTaskCfg>.instance.GetCfg(vo.taskId);
        
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CaveMission); 

        MessageCenter.PostMessage(EMessage.CaveMission_CreateFlag);

        MessageCenter.PostMessage(EMessage.Change_Reward_Position);

        // Actors are created here only when UITaskDataMgr is waiting.
        if (PureSingleton<UITaskDataMgr>.instance.isWaiting)
            PureSingleton<battle.HBattleActorMgr>.instance.CreateCaveTaskCard();
    }

    internal void CardDead(int id)
    {
        // Keeps the last dead id so it can be read after the message is posted.
        cardId = id;
        MessageCenter.PostMessage(EMessage.CaveMission_Card_Dead, cardId);
    }

    internal void MonsterDead(int id)
    {
        monsterId = id;
        MessageCenter.PostMessage(EMessage.CaveMission_Monster_Dead, monsterId);
    }

    /// <summary>
    /// 战斗结束
    /// </summary>
    internal void PushBattleResult()
    {
        // The guard lets a result arriving without a prior init still post the finish messages.
        // The same cards marked at init are reset to NONE, and the stored message is cleared so a
        // second result does not touch them again.
        if (caveBattleVo != null)
        {
            caveBattleVo.ourarmy.ForEach(a =>
            {
                var cardVo = PureSingleton<UICardDataMgr>.instance.GetCardOnly(a);
                if (cardVo != null)
                    cardVo.battleType = GameType.BattleType.NONE;
            });
            caveBattleVo = null;

        }
        MessageCenter.PostMessage(EMessage.CaveMission_Finished);
        MessageCenter.PostMessage(EMessage.Change_Reward_Position);

    }

    public void Dispose()
    {

    }
}
