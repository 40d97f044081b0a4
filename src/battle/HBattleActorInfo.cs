using System.Collections.Generic;
using static GameType;
namespace battle
{
    /// <summary>
    /// What a fighter is: who it is in the battle (ids, side, wave, map position) from its
    /// BattleObject, its HP and buff, and its stats, each read through the getter that the card or
    /// monster info answers from its own config.
    /// </summary>
    public abstract class HBattleActorInfo
    {
        protected BattleObject battleObject;

        public HBattleActorInfo(BattleObject battle)
        {
            battleObject = battle;
            BattleType = battle.battleType;
            HP = GetMaxHP();
        }

        public BattleType BattleType;
        public int HP;
        public bool isDeath;
        /// <summary>
        /// The buff on the fighter, null when it has none; the attack getters add its bonus.
        /// </summary>
        public HBattleBuff CurrentBuff;

        public bool isCardSource { get { return battleObject.isCardSource; } }
        public bool IsOur { get { return battleObject.isOur; } }
        public long CardID { get { return battleObject.cardId; } }
        public int BattleID { get { return battleObject.battleId; } }
        public int GroupID { get { return battleObject.groupId; } }
        public int Wave { get { return battleObject.wave; } }
        /// <summary>
        /// MapPosCfg id of the fighter's own spot: where it appears and, for a card, its home.
        /// </summary>
        public int EnemyPos { get { return battleObject.positionId; } }

        public CardVo CardVo { get { return GetCardVo(); } }
        public int MaxHP { get { return GetMaxHP(); } }
        public MonsterType MonsterType { get { return GetMonsterType(); } }
        public float Speed { get { return GetSpeed(); } }
        public int Defense { get { return GetDefense(); } }
        public int Attack { get { return GetAttack(); } }
        public int Mtk { get { return GetMtk(); } }
        public float Scale { get { return GetScale(); } }
        public string Name { get { return GetName(); } }
        public float CoolDown { get { return GetCoolDown(); } }
        public string Model { get { return GetModel(); } }
        public float Dodge { get { return GetDodge(); } }
        public List<int> AllSkill { get { return GetAllSkill(); } }
        public float FightRange { get { return GetFightRange(); } }
        public float HateRange { get { return GetHateRange(); } }
        public string HitEffects { get { return GetHitEffects(); } }
        public string COffset { get { return GetCOffset(); } }
        public string CScale { get { return GetCScale(); } }
        public double SkillCooling { get { return GetSkillCooling(); } }
        public double SkillDefPercent { get { return GetSkillDefPercent(); } }
        public double HostelResttime { get { return GetHostelResttime(); } }

        protected abstract CardVo GetCardVo();
        protected abstract int GetMaxHP();
        protected abstract MonsterType GetMonsterType();
        protected abstract float GetSpeed();
        protected abstract int GetDefense();
        protected abstract int GetAttack();
        protected abstract int GetMtk();
        protected abstract float GetScale();
        protected abstract string GetName();
        protected abstract float GetCoolDown();
        protected abstract string GetModel();
        protected abstract float GetDodge();
        protected abstract List<int> GetAllSkill();
        protected abstract float GetFightRange();
        protected abstract float GetHateRange();
        protected abstract string GetHitEffects();
        protected abstract string GetCOffset();
        protected abstract string GetCScale();
        protected abstract double GetSkillCooling();
        protected abstract double GetSkillDefPercent();
        protected abstract double GetHostelResttime();
    }

    /// <summary>
    /// A buff from BuffCfg: expiredTime counts the one-second ticks left, lastExcuteTime is the
    /// server time of the last tick.
    /// </summary>
    public class HBattleBuff
    {
        public int buffId;
        public long expiredTime;
        public long lastExcuteTime;

        public HBattleBuff(int buffId)
        {
            this.buffId = buffId;
            expiredTime = Buff().duration;
            lastExcuteTime = TimerManager.serviceTime;
        }

        public BuffCfg Buff()
        {
            return BaseCfgHelper<BuffCfgHelper, BuffCfg>.instance.GetCfg(buffId);
        }

        public bool Has(RestrictionType type)
        {
            return expiredTime >= 0 && Buff().Restriction != null && Buff().Restriction.Contains((int)type);
        }
    }
}
