/*
 * Supplies a monster's stats from the MonsterCfg row for battleObject.baseCardId, fetched on first
 * use and cached. Attack and magic add the buff bonus while expiredTime is not negative, the same
 * bound at which MonsterAI removes the buff. A monster has one skill, WorldRule's front skill
 * cooling, no card, and zero skill defense and hostel rest time.
 */
using System.Collections.Generic;
using static GameType;
namespace battle
{
    public class HBattleMonsterInfo : HBattleActorInfo
    {

        public HBattleMonsterInfo(BattleObject battle)
            : base(battle)
        {

        }


        MonsterCfg config;

        /// <summary>
        /// The row is fetched once, and later reads keep it even if baseCardId changes.
        /// </summary>
        MonsterCfg Config
        {
            get
            {
                if (config == null)
                {
                    config = BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(battleObject.baseCardId);
                }
                return config;
            }
        }
        protected override int GetMaxHP()
        {
            return Config.hp;
        }

        protected override MonsterType GetMonsterType()
        {
            return Config.type;
        }

        protected override float GetSpeed()
        {
            return (float)Config.speed;
        }
        protected override int GetDefense()
        {
            return Config.defense;
        }

        protected override int GetAttack()
        {
            // Example: ack 40 with a buff adding 10 and expiredTime 0 gives 50, and at expiredTime
            // -1 it gives 40.
            return Config.ack + (CurrentBuff != null && CurrentBuff.expiredTime >= 0 ? CurrentBuff.Buff().addAtk : 0);
        }

        protected override float GetScale()
        {
            return (float)Config.scale;
        }

        protected override string GetName()
        {
            return Config.Name;
        }

        protected override float GetCoolDown()
        {
            return (float)Config.rate;
        }

        protected override string GetModel()
        {
            return Config.model;
        }

        protected override float GetDodge()
        {
            return (float)Config.dodge;
        }

        protected override List<int> GetAllSkill()
        {
            // The list always holds exactly one entry, the configured skillId.
            List<int> list = new List<int>();
            list.Add(Config.skillId);
            return list;
        }

        protected override int GetMtk()
        {
            return Config.magic + (CurrentBuff != null && CurrentBuff.expiredTime >= 0 ? CurrentBuff.Buff().addMtk : 0);
        }

        protected override float GetFightRange()
        {
            return (float)Config.FightRange;
        }

        protected override float GetHateRange()
        {
            return (float)Config.HateRange;
        }

        protected override CardVo GetCardVo()
        {
            return null;
        }

        protected override string GetHitEffects()
        {
            return Config.HitFx;
        }

        protected override string GetCOffset()
        {
            return Config.COffset;
        }

        protected override string GetCScale()
        {
            return Config.CScale;
        }

        protected override double GetSkillCooling()
        {
            return WorldRule.skill_front_cooling;
        }

        protected override double GetSkillDefPercent()
        {
            return 0;
        }
        protected override double GetHostelResttime()
        {
            return 0;
        }
    }
}
