/*
 * Works out which card ids make up the team for the current battle type and how many cards that
 * team may hold. Teams are stored as id lists. The CurrentTeam properties map each id to a card
 * through the card data manager on every read. GetTeam returns the stored defense list for defense
 * and world boss battles and an empty list for every other type, so only those two types keep a
 * team here.
 */
using System.Collections.Generic;
using System.Linq;

namespace battle
{
    public partial class BattleTeamMgr
    {
        /// <summary>
        /// Each read builds a new list, so adding to or removing from the result does not change
        /// the team.
        /// </summary>
        public List<CardVo> CurrentTeam
        {
            get
            {
                return CurrentTeamIDs.Select(a => PureSingleton<UICardDataMgr>.instance.GetCardOnly(a)).ToList();
            }
        }

        public List<CardVo> CurrentTeamTemp
        {
            get
            {
                return CurrentTeamTempIDs.Select(a => PureSingleton<UICardDataMgr>.instance.GetCardOnly(a)).ToList();
            }
        }

        /// <summary>
        /// Follows whatever battleType holds at the moment of the read.
        /// </summary>
        public List<long> CurrentTeamIDs
        {
            get
            {
                return GetTeam(battleType);
            }
        }

        /// <summary>
        /// 打开活动页面就刷新得到临时的队伍
        /// </summary>
        public List<long> CurrentTeamTempIDs = new List<long>();

        ///
        /// 获取这个类型的战斗Card组
        /// 
        public List<long> GetTeam(GameType.BattleType type)
        {
            switch (type)
            {
                case GameType.BattleType.DefenseBattle:
                case GameType.BattleType.WorldBossBattle:
                    // This is the stored list itself, not a copy, so callers that edit it change
                    // the defense team.
                    return ProtectTeamIDs;
                case GameType.BattleType.NONE:
                case GameType.BattleType.MonsterTaskBattle:
                case GameType.BattleType.CaveTaskBattle:
                case GameType.BattleType.PvpBattle:
                default:
                    // A new empty list is made on each call, so edits to it are lost.
                    return new List<long>();
            }
        }

        /// 获取最大队伍人数
        /// 
        public int MaxTeamCount()
        {
            GameType.BattleType battle = battleType;
            switch (battle)
            {
                case GameType.BattleType.DefenseBattle:
                case GameType.BattleType.WorldBossBattle:
                    {
                        // Defense and world boss battles take the limit from the palace config row
                        // for the player's current palace level. Mercenary reads another column of
                        // the same row.
                        PalaceCfg current = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace]);
                        return current.GarrisonNum;
                    }
                case GameType.BattleType.Mercenary:
                    {
                        PalaceCfg cfg = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace]);
                        return cfg.shootWildNum;
                    }
                case GameType.BattleType.CaveTaskBattle:
                    {
                        // With taskID 0 no config is looked up and the limit falls back to 5.
                        if (taskID == 0)
                        {
                            return 5;
                        }

                        CaveTaskCfg cavecfg = BaseCfgHelper<CaveTaskCfgHelper, CaveTaskCfg>.instance.GetCfg(taskID);
                        return cavecfg.canOnbatterNum;
                    }
                case GameType.BattleType.MonsterTaskBattle:
                    {
                        if (taskID == 0)
                        {
                            return 5;
                        }

                        MonsterTaskCfg currentMonsterTask = BaseCfgHelper<MonsterTaskCfgHelper, MonsterTaskCfg>.instance.GetCfg(taskID);
                        return currentMonsterTask.canOnbatterNum;
                    }
            }
            
            // Types without a case, such as NONE and PvpBattle, get a limit of 5.
            return 5;
        }
    }
}
