/*
 * Holds the data classes for battle messages. Apart from the cardVo property of BattleCardVo and
 * GetActor of DamageVo, they carry fields only.
 */
using System.Collections.Generic;

namespace battle
{
    //上阵卡牌
    public class BattleCardCVo
    {
        public List<long> cardLists = new List<long>();
    }

    //打死怪物
    public class KillMonsterCVo
    {
        public int groupId;
        public long monsterOnlyId;
    }

    //卡牌死亡
    public class CardDeadCVo
    {
        public long cardOnlyId;
    }

    public class KillMonsterSVo : CommonResult
    {
        public RewardResultVo reward;
    }

    //刷怪
    public class BrushMonsterSVo
    {
        public int groudOnlyId;
        public int positionId;
        public List<MonsterVo> monsterList = new List<MonsterVo>();
    }

    public class MonsterVo
    {
        public long onlyId;     //怪物唯一ID
        public int monsterId;   //怪物配置ID
    }

    //客栈休息结束
    public class PushRestFinishSVo
    {
        public long cardOnlyId;
    }

    //卡牌复活
    public class PushCardResurrSVo
    {
        public long cardOnlyId;
        public long restTime;
    }

    /// <summary>
    /// 战斗里的一张卡牌。cardVo是本地同一张卡；别人的卡（PVP的敌方）不在本地，服务器连同card一起发来。
    /// wasCreate由客户端在生成时置上。
    /// </summary>
    public class BattleCardVo
    {
        public int battleId;
        public int groupId;
        public long cardId;
        public int wave;
        public EConfigSource configSource;
        public string playerName;
        public string playerIcon;
        public bool wasCreate;

        /// <summary>
        /// Filled in by the server only for cards that are not on this client; for the player's own
        /// cards it can be null.
        /// </summary>
        public CardVo card;

        /// <summary>
        /// Checks UICardDataMgr on every read, so the local card wins whenever it exists. For
        /// example, a PvP enemy whose cardId is not local falls back to card. If neither exists,
        /// the result is null.
        /// </summary>
        public CardVo cardVo { get { return PureSingleton<UICardDataMgr>.instance.GetCardOnly(cardId) ?? card; } }
    }

    //野外怪物任务战斗开始
    public class PushInitBattleSVo
    {
        public int taskId;
        public int positionId;
        public List<BattleCardVo> ourarmy = new List<BattleCardVo>();
        public List<BattleCardVo> enemy = new List<BattleCardVo>();
    }

    /// <summary>
    /// 一次伤害。isTask时按defenseId(和groupId)找受击者，否则按cardId。
    /// </summary>
    public class DamageVo
    {
        public int defenseId;
        public int groupId;
        public long cardId;
        /// <summary>
        /// A negative value is a heal: UIDamageItem shows -30 as "+30" and 30 as "-30".
        /// </summary>
        public int damage;
        public bool isTask;
        public bool isSkill;

        /// <summary>
        /// Looks among the monsters first and among the cards only if no monster matches. Returns
        /// null if neither has a match, and UIDamageItem then leaves its target where it was.
        /// </summary>
        public HBattleActor GetActor()
        {
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetMonster(this);
            if (actor == null)
                actor = PureSingleton<HBattleActorMgr>.instance.GetCard(this);
            return actor;
        }
    }

    //战报：攻击者打了哪些人，skillId不为0时是放技能
    public class BattleReportVo
    {
        public int groupId;
        public int attackId;
        public int skillId;
        public List<DamageVo> defense = new List<DamageVo>();
    }

    public class BattleReportSVo
    {
        public int param;
        public bool win;
        public List<BattleReportVo> reports = new List<BattleReportVo>();
    }
}
