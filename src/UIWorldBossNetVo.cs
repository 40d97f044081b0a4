/*
 * Nested data classes for the world boss screen. Two carry the current boss state and damage
 * rankings and derive from CommonResult; the rest hold boss open, close, HP, battle start and
 * battle end data. They only hold values, and the list fields start as empty lists rather than
 * null.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWorldBossNetVo
{
    /// <summary>
    /// The panel subtracts TimerManager.serviceTime from leaveTime and nextBattleBossTime to get
    /// countdowns, and divides by maxBossHp to fill the HP bar.
    /// </summary>
    public class GetBossInfoSVo : CommonResult
    {
        public int currBossId;

        public int bossHP;

        public long leaveTime;

        public int maxBossHp;

        public long nextBattleBossTime;
    }

    public class BossBattleEndSVo
    {
        public int myDamage;

        public string lastKillName;

        public int battleType;

        public int bossId;

        public long nextBattleTime;

        public RewardResultVo reward;
    }

    public class PushInitBattleSVo
    {
        /// <summary>
        /// ourarmy and enemy hold the two card lists for a battle.
        /// </summary>
        public List<battle.BattleCardVo> ourarmy = new List<battle.BattleCardVo>();

        public List<battle.BattleCardVo> enemy = new List<battle.BattleCardVo>();
    }

    public class PushBossCloseSVo
    {
        public bool isWin;

        public long bossLeaveTime;
    }

    public class GetDamageRankSVo : CommonResult
    {
        public int myRank;

        public int damage;

        /// <summary>
        /// lastDamage is a single entry kept apart from damageList.
        /// </summary>
        public UIWorldBossNetVo.DamageRankVo lastDamage;

        public List<UIWorldBossNetVo.DamageRankVo> damageList = new List<UIWorldBossNetVo.DamageRankVo>();
    }

    public class DamageRankVo
    {
        public int rank;

        public int damage;

        public string name;
    }

    public class PushBossOpenSVo
    {
        public int bossLevel;

        public int bossId;

        public int bossHP;

        public long leaveTime;

        public int maxBossHp;
    }

    public class PushBossHpSVo
    {
        public int bossHp;
    }
}
