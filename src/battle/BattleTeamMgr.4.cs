using System.Collections.Generic;
using System.Linq;

namespace battle
{
    public partial class BattleTeamMgr
    {
        /// <summary>
        /// Saves the team picked in the SetTeam view and sends what its battle type asks for: the
        /// defense team (the world boss team too) is kept on the cards and sent to the server, a task
        /// team is sent into its task, and a mercenary team is handed to the hire view.
        /// </summary>
        public void OnSave()
        {
            List<long> team = new List<long>(CurrentTeamTempIDs);
            switch (battleType)
            {
                case GameType.BattleType.DefenseBattle:
                case GameType.BattleType.WorldBossBattle:
                    PureSingleton<UICardDataMgr>.instance.AllCardList.ForEach(a => a.isDenfense = team.Contains(a.onlyId));
                    SetProtectTeam(CurrentTeamTemp);
                    BattleRequest.SetBattleTeam(team);
                    break;
                case GameType.BattleType.MonsterTaskBattle:
                    MonsterBattleRequest.RequestBattle(team, taskID);
                    break;
                case GameType.BattleType.CaveTaskBattle:
                    UICaveTaskRequest.RequestBattle(team, taskID);
                    break;
                case GameType.BattleType.Mercenary:
                    UIHireCorpsDataMgr hire = PureSingleton<UIHireCorpsDataMgr>.instance;
                    hire.CurrentTeamTempIDs = team;
                    hire.FightForce = CurrentTeamTemp.Sum(a => a.fighting).ToString();
                    hire.FightTeamNum = TextUtil.GetProgressText(team.Count, MaxTeamCount());
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.HireCorps);
                    break;
            }
        }
    }
}
