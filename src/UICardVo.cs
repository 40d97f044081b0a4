//----------
//角色卡牌基础信息
//----------

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs an attribute kind with an integer amount. The empty constructor leaves type at its default
/// and num at 0.
/// </summary>
public class CardAttribute
{
    public CardAttributeType type;
    public int num;

    public CardAttribute()
    {
    }

    public CardAttribute(CardAttributeType type, int num)
    {
        this.type = type;
        this.num = num;
    }
}

/// <summary>
/// Holds a reference to one UICardItem.
/// </summary>
public class CardRole
{
    public UICardItem Card;

    public CardRole(UICardItem card)
    {
        Card = card;
    }
}

/// <summary>
/// 玩家的一张卡牌。字段名就是服务器发来的JSON名；battleType由客户端记录卡牌正在哪种战斗里。
/// 可以像Unity对象一样当bool用：if (card) 即 card != null。
/// </summary>
public class CardVo
{
    public long onlyId;         //卡牌唯一ID
    public int cardId;          //卡牌配置ID
    public int career;          //职业
    public string name;         //改过的名字，没改过为空
    public int level;
    public int exp;
    public int meet;            //满足度
    public int Transfer;        //转职次数
    public int fighting;        //战斗力
    public int physique;        //体魄
    public int solid;           //力量
    public int power;           //智力
    public int magic;           //魔力
    public int deft;            //灵巧
    public int lucky;           //幸运
    public int HP;
    public int ATK;
    public int DEF;
    public int MTK;
    public float CoolDown;
    public float Dodge;
    public List<int> skill = new List<int>();
    public List<int> equipList = new List<int>();
    public List<int> crystal = new List<int>();
    public bool isDead;
    public bool isRest;         //在客栈休息
    public bool isDecompose;    //重复卡，已分解
    public bool isDenfense;     //驻防中
    public long restTime;
    public GameType.GetWayType wayType;
    public GameType.BattleType battleType;

    /// <summary>
    /// Each read does a fresh lookup keyed by the current field, so changing cardId, career or
    /// level changes the config returned.
    /// </summary>
    public CardCfg CardCfg { get { return BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardId); } }

    public CareerCfg CareerCfg { get { return BaseCfgHelper<CareerCfgHelper, CareerCfg>.instance.GetCfg(career); } }

    public CardExpCfg ExpCfg { get { return BaseCfgHelper<CardExpCfgHelper, CardExpCfg>.instance.GetCfg(level); } }

    /// <summary>
    /// Death takes priority over battle involvement, so a dead card in a cave battle reports Dead.
    /// Battle types not listed here, such as NONE, report None.
    /// </summary>
    public CardState CurrentState
    {
        get
        {
            if (isDead)
                return CardState.Dead;
            switch (battleType)
            {
                case GameType.BattleType.MonsterTaskBattle:
                    return CardState.MonsterTask;
                case GameType.BattleType.CaveTaskBattle:
                    return CardState.CaveTask;
                case GameType.BattleType.Mercenary:
                    return CardState.Mercenary;
            }
            return CardState.None;
        }
    }

    /// <summary>
    /// 品质最高的技能，同品质取靠前的；没有技能为0
    /// </summary>
    public int GetBestSkillID()
    {
        int best = 0;
        SkillCfg bestCfg = null;
        for (int i = 0; i < skill.Count; i++)
        {
            // Skill ids with no config are skipped. If none has a config, the method returns 0.
            SkillCfg cfg = BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skill[i]);
            // Strict greater-than keeps the earlier skill on ties. For example, rarities 2, 3, 3
            // pick the second skill.
            if (cfg != null && (bestCfg == null || cfg.rarity > bestCfg.rarity))
            {
                best = skill[i];
                bestCfg = cfg;
            }
        }
        return best;
    }

    public static implicit operator bool(CardVo card)
    {
        return !ReferenceEquals(card, null);
    }
}
