/*
 * Stores the defense team as card ids and keeps a temporary team list that UI actions edit.
 * SetProtectTeam replaces the id list and posts Protect_SetTeam, and RefreshTeam rebuilds it from
 * the card manager's defense cards. RefreshTempTeam seeds the temporary list from the defense team
 * for defense and world boss battles and leaves it empty otherwise. AddBattleCard and
 * RemoveBattleCard then change that list, posting TempTeam_Set only when it actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace battle
{
    public partial class BattleTeamMgr
    {

        /// <summary>
        /// 防守队伍
        /// </summary>
        private List<long> ProtectTeamIDs = new List<long>();

        private List<CardVo> ProtectTeam
        {
            get
            {
                return ProtectTeamIDs.Select(a => PureSingleton<UICardDataMgr>.instance.GetCardOnly(a)).ToList();
            }
        }

        /// <summary>
        ///保存防守队伍
        /// </summary>
        /// <param name="teamList"></param>
        public void SetProtectTeam(List<CardVo> teamList)
        {
            // The field is replaced, not edited in place, so a list handed out earlier by GetTeam
            // keeps the old ids.
            ProtectTeamIDs = teamList.Select(a => a.onlyId).ToList();
            MessageCenter.PostMessage(EMessage.Protect_SetTeam);
        }

        internal int GetFightForce()
        {
            // Sums the fighting value of each card resolved from the stored ids; an empty team
            // gives 0.
            return ProtectTeam.Sum(a => a.fighting);
        }

        internal void RefreshTeam()
        {
            SetProtectTeam(PureSingleton<UICardDataMgr>.instance.GetDefenseCard());
        }

        internal void RefreshTempTeam()
        {
            // Clearing first means repeated refreshes never pile up duplicate ids.
            CurrentTeamTempIDs.Clear();
            switch (battleType)
            {
                case GameType.BattleType.DefenseBattle:
                case GameType.BattleType.WorldBossBattle:
                    CurrentTeamTempIDs.AddRange(ProtectTeamIDs);
                    break;
                case GameType.BattleType.NONE:
                case GameType.BattleType.MonsterTaskBattle:
                case GameType.BattleType.CaveTaskBattle:
                case GameType.BattleType.PvpBattle:
                default:
                    break;
            }
        }

        internal void AddBattleCard(CardVo cardVo)
        {
            // The limit is checked before the duplicate test, so a full team shows the notice even
            // for a card already in it. For example, with a limit of 5 and 5 ids held, any add
            // shows the text and returns.
            if (CurrentTeamTempIDs.Count >= MaxTeamCount())
            {
                UIDialog.JustShowText(Language.text("ui_team_people_enough"));
                return;
            }

            if (CurrentTeamTempIDs.Contains(cardVo.onlyId))
            {
                return;
            }

            CurrentTeamTempIDs.Add(cardVo.onlyId);

            MessageCenter.PostMessage(EMessage.TempTeam_Set);
        }

        internal void RemoveBattleCard(CardVo cardVo)
        {
            // Nothing is posted when the card was not in the list.
            if (CurrentTeamTempIDs.Contains(cardVo.onlyId) == true)
            {
                CurrentTeamTempIDs.Remove(cardVo.onlyId);

                MessageCenter.PostMessage(EMessage.TempTeam_Set);
            }
        }
    }
}
