/*
 * Supplies a player card's stats. MaxHP comes from battleObject, and attack, defense, magic, dodge
 * and cooldown come from the live CardVo. Speed, scale, ranges, model, effects and skill values
 * come from the career config, and the name comes from the card config. GetCardVo, CardCfg and
 * CareerCfg give null unless isCardSource is set.
 */
using System.Collections.Generic;
using static GameType;
namespace battle
{
    public class HBattleRoleInfo :HBattleActorInfo {


        public HBattleRoleInfo(BattleObject battle)
            : base(battle)
        {
            
        }


        #region 真正的接口
        CardVo cardVo;
        protected override CardVo GetCardVo(){
            if (isCardSource)
            {
                // The card is fetched again whenever the cached one is missing or its onlyId
                // differs from battleObject.cardId.
                if (cardVo == null || cardVo.onlyId != battleObject.cardId)
                {
                    cardVo = PureSingleton<UICardDataMgr>.instance.GetCardOnly(battleObject.cardId);
                }
                return cardVo;
            }
            return null;
        }
        CardCfg cardCfg;
        protected CardCfg CardCfg
        {
            get
            {
                // The config is looked up on every access, not stored.
                if (isCardSource)
                {
                    return BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(battleObject.baseCardId);
                }
                return null;
            }
        }
        CareerCfg careerCfg;
        protected CareerCfg CareerCfg
        {
            get
            {
                if (isCardSource)
                {
                    return BaseCfgHelper<CareerCfgHelper, CareerCfg>.instance.GetCfg(battleObject.career);
                }
                return null;
            }
        }
        protected override int GetMaxHP()
        {
            return battleObject.maxHp;
        }

        protected override MonsterType GetMonsterType()
        {
            return MonsterType.None;
        }

        protected override float GetSpeed()
        {
            return (float)CareerCfg.speed;
        }

        protected override int GetDefense()
        {
            return CardVo.DEF;
        }

        protected override int GetAttack()
        {
            // The buff bonus counts while expiredTime is zero or more, as in the monster info.
            return CardVo.ATK + (CurrentBuff != null && CurrentBuff.expiredTime >= 0 ? CurrentBuff.Buff().addAtk : 0);
        }

        protected override float GetScale()
        {
            return (float)CareerCfg.scale;
        }

        protected override string GetName()
        {
            return CardCfg.Name;
        }

        protected override float GetCoolDown()
        {
            return CardVo.CoolDown;
        }

        protected override string GetModel()
        {
            return CareerCfg.model;
        }

        protected override float GetDodge()
        {
            return CardVo.Dodge;
        }

        /// <summary>
        /// Each call builds a new list, so callers may change it without touching the card's
        /// skills.
        /// </summary>
        protected override List<int> GetAllSkill()
        {
            // Reads through CardVo so the skills follow the card currently referenced.
            return new List<int>(CardVo.skill);
        }
        protected override int GetMtk()
        {
            return CardVo.MTK + (CurrentBuff != null && CurrentBuff.expiredTime >= 0 ? CurrentBuff.Buff().addMtk : 0);
        }
        protected override float GetFightRange()
        {
            return (float)CareerCfg.FightRange;
        }

        protected override float GetHateRange()
        {
            return (float)CareerCfg.HateRange;
        }
  
        protected override string GetHitEffects()
        {
            return CareerCfg.hitEffects;
        }
        protected override string GetCOffset()
        {
            return CareerCfg.COffset;
        }
        protected override string GetCScale()
        {
            return CareerCfg.CScale;
        }
        protected override double GetSkillCooling()
        {
            return CareerCfg.skillCooling;
        }
        protected override double GetSkillDefPercent()
        {
            return CareerCfg.skillDefPercent;
        }
        protected override double GetHostelResttime()
        {
            // In seconds, this sets how long CreateActorJudge delays a resting card.
            return CareerCfg.hostelResttime;
        }
        #endregion
    }
}
