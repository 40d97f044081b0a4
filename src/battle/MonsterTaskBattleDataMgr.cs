/*
 * Holds the state of one monster task battle from its start push to its end. SetMonsterTaskBattle
 * stores the pushed setup and spawns the player's cards. Each card reports its arrival at
 * BattlePosition through ArriveTarget, and once every card of ourarmy has arrived the attack
 * request goes out. The START_ATTACK reply spawns the enemies and stores the report, whose entries
 * are consumed in order through GetBattleReport and RemoveReport. After the last entry a timer
 * reports the task finished, and FinishedMonsterTask shows the result and clears the state.
 */
namespace battle
{
    using System.Collections.Generic;

    public class MonsterTaskBattleDataMgr : PureSingleton<MonsterTaskBattleDataMgr>
    {
        internal BattleReportSVo battleReport;
        internal MapPosCfg BattlePosition;
        /// <summary>
        /// Battle ids of cards that have arrived; because it is a set, a card that reports twice
        /// counts once.
        /// </summary>
        internal HashSet<int> ArriveList = new HashSet<int>();
        internal PushInitBattleSVo monsterBattle;
        internal bool IsWaiting;
        internal bool InitMonsterBattleSuccess;

        internal void SetMonsterTaskBattle(PushInitBattleSVo pushinitBattle)
        {
            this.monsterBattle = pushinitBattle;
            // Cards in the army are tagged with the monster task battle type until
            // FinishedMonsterTask resets them to NONE; entries without cardVo are skipped.
            pushinitBattle.ourarmy.ForEach(item => {
                if (item.cardVo != null)
                {
                    item.cardVo.battleType = GameType.BattleType.MonsterTaskBattle;
                }
            });
            this.BattlePosition = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetCfg(pushinitBattle.positionId);
            this.CreateMonsterBattle();
            MessageCenter.PostMessage(EMessage.Task_OnStart, new object[0]);
        }

        internal void CreateMonsterBattle()
        {
            // Task cards are spawned only while the player is in their own city; elsewhere
            // InitMonsterBattleSuccess keeps its earlier value.
            if (PureSingleton<UIMainCityUtil>.instance.IsInMyCity)
            {
                this.InitMonsterBattleSuccess = true;
                if (this.monsterBattle != null)
                {
                    PureSingleton<HBattleActorMgr>.instance.CreateTaskCard();
                }
            }
        }

        internal void ArriveTarget(int cardID)
        {
            if (this.monsterBattle != null)
            {
                this.IsWaiting = true;
                this.ArriveList.Add(cardID);
                // Example: with three cards in ourarmy, the third distinct arrival sends
                // StartAttack and clears IsWaiting.
                if (this.ArriveList.Count == this.monsterBattle.ourarmy.Count)
                {
                    MonsterBattleRequest.StartAttack();
                    this.IsWaiting = false;
                }
            }
        }

        internal void CreateMonster()
        {
            // Requires an earlier SetMonsterTaskBattle, since it reads monsterBattle.enemy.
            PureSingleton<HBattleActorMgr>.instance.CreateTaskMonster(this.monsterBattle.enemy);
        }

        internal void SaveBattleReport(BattleReportSVo battleReport)
        {
            this.battleReport = battleReport;
        }

        internal BattleReportVo GetBattleReport(int groupID, int cardID)
        {
            // Only the head report is ever returned, and only to the card and group it names, so
            // reports play in strict order: if the first entry belongs to attacker 5, every other
            // card gets null until that entry is removed.
            if ((this.battleReport != null) && (this.battleReport.reports.Count != 0))
            {
                BattleReportVo item = this.battleReport.reports[0];
                if ((item.attackId == cardID) && (item.groupId == groupID))
                {
                    return item;
                }
            }
            return null;
        }

        internal void RemoveReport(BattleReportVo report)
        {
            // Dereferences battleReport, so this must follow SaveBattleReport.
            if (this.battleReport.reports.Contains(report))
            {
                this.battleReport.reports.Remove(report);
                if (this.battleReport.reports.Count == 0)
                {
                    // Once the last report is removed, FightFinished runs after a one-shot delay
                    // of 0x7d0 (2000) timer units.
                    TimerBaseManager<TimerManager>.instance.DoOnce(0x7d0, new Handler(this.FightFinished), false, new object[0]);
                }
            }
        }

        private void FightFinished()
        {
            PureSingleton<UITaskDataMgr>.instance.FinishedMonsterTask(this.monsterBattle.taskId);
        }

        internal void FinishedMonsterTask()
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.WinOrLost, new object[] { this.battleReport.param, this.battleReport.win, 0 });
            MessageCenter.PostMessage(EMessage.Task_FightFinished, new object[0]);
            this.monsterBattle.ourarmy.ForEach(item => {
                if (item.cardVo != null)
                {
                    item.cardVo.battleType = GameType.BattleType.NONE;
                }
            });
            this.battleReport = null;
            this.monsterBattle = null;
            this.ArriveList.Clear();
        }
    }
}
