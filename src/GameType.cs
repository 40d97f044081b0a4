public class GameType
{
	public enum BattleType
	{
		NONE    = 0,
		/// <summary>
		/// Values are numbered explicitly; DefenseBattle stands apart at 99, so keep existing
		/// numbers when adding types.
		/// </summary>
		MonsterTaskBattle = 1,  												// 野外怪物战斗
		CaveTaskBattle = 2,                       
		WorldBossBattle = 3,     
		PvpBattle = 4,
		CountryBattle = 5,
		Mercenary = 6,
		DefenseBattle = 99,     
	}
	
	public enum EscapeType
	{
		/// <summary>
		/// Explicit values from 0 to 7; changing them would change what each number stands for.
		/// </summary>
		ShutdownTime = 0,    // 关闭客户端时间
		Damage = 1,            // 伤害
		BossDamageRank = 2, // 世界BOSS排名
		WorldBossId = 3,      // 世界BOSS id
		PlayerId = 4,
		CountryId = 5,
		CityId = 6,
		CityLevel = 7
	}

	/// <summary>
	/// 参数改变类型
	/// </summary>
	public enum ParamChangeType
	{
		/// <summary>
		/// 等级
		/// </summary>
		LEVEL = 0,
		/// <summary>
		/// 国家
		/// </summary>
		COUNTRY_ID = 1,
		/// <summary>
		/// 当前驻防点国家
		/// </summary>
		CURRDEFENINDEX = 2,
		/// <summary>
		/// 当前驻防城市
		/// </summary>
		CURRDEFFENCITYID = 3
	}
	
	//添加此功能，可内购需在此表增加对应id的物品
	public enum GetWayType
	{
		/// <summary>
		/// Values are implicit and run from NONE = 0 in declaration order, so new entries go at the
		/// end to keep existing numbers.
		/// </summary>
		NONE,
		/// <summary>
		/// 首冲
		/// </summary>
		FRISTCHARGE,
		/// <summary>
		/// 充值
		/// </summary>
		CHARGEORDER,
		/// <summary>
		/// 任务
		/// </summary>
		TASK,
		/// <summary>
		/// GM
		/// </summary>
		GM,
		/// <summary>
		/// 使用物品
		/// </summary>
		USEITEM,
		/// <summary>
		/// 合成
		/// </summary>
		SYNTHESIS,
		/// <summary>
		/// 卡片升品
		/// </summary>
		CARD_UPGRADE,
		/// <summary>
		/// 卡片转换
		/// </summary>
		CARD_TRANSFER,
		/// <summary>
		/// 邮件
		/// </summary>
		EMAIL,
		/// <summary>
		/// 豪气宝箱
		/// </summary>
		TREASURE,
		/// <summary>
		/// 购买铜钱
		/// </summary>
		BUYGOLD,
		/// <summary>
		/// 购买物品
		/// </summary>
		BUYITEM,
		/// <summary>
		/// 野外怪物
		/// </summary>
		MONSTER_TASK_BATTLE,
		/// <summary>
		/// 怪物掉落
		/// </summary>
		MONSTER_DROP,
		/// <summary>
		/// 洞府宝箱
		/// </summary>
		CAVE_BOX,
		/// <summary>
		/// 挂机掉落
		/// </summary>
		GUAJI,
		/// <summary>
		/// 创建角色
		/// </summary>
		CREATE,
		/// <summary>
		/// 征战宝箱获得
		/// </summary>
		CULTIVATE,
		/// <summary>
		/// 争曕灭国
		/// </summary>
		PKBATTLE,
		/// <summary>
		/// 世界BOSS
		/// </summary>
		WORLDBOSS,
		/// <summary>
		/// 一条怪物宝箱
		/// </summary>
		ONEMONSTER,
		/// <summary>
		/// 成群怪物宝箱
		/// </summary>
		GROUPMONSTER,
		/// <summary>
		///在线奖励 
		/// </summary>
		ONLINEREWARD,
		/// <summary>
		/// 签到
		/// </summary>
		QIANDAO,
		/// <summary>
		/// 补签
		/// </summary>
		BUQIAN,
		/// <summary>
		/// 月卡
		/// </summary>
		MONTHCARD,
		/// <summary>
		/// 至尊月卡
		/// </summary>
		SUPERMECARD,
		/// <summary>
		/// 新手好礼
		/// </summary>
		NOVICE,
		/// <summary>
		/// 充值奖励
		/// </summary>
		TOPUP,
		/// <summary>
		/// 累计消费
		/// </summary>
		TOTALCOST,
		/// <summary>
		/// 节日福利1
		/// </summary>
		FESTVIALONE,
		/// <summary>
		/// 节日福利2
		/// </summary>
		FESTVIALTWO
	}

	public enum TaskType
	{
		NONE = 0,
		/// <summary>
		/// ACHIEVEMENT follows as 2.
		/// </summary>
		NOVICEWELFARE =1,
		ACHIEVEMENT,//成就系统
	}

	public enum ShopType
	{
		None,
		/// <summary>
		/// GUILDSHOP ends up as 4.
		/// </summary>
		ARENASHOP=1,
		TRAINSHOP,
		GOLDSHOP,
		GUILDSHOP
	}

	public enum BattlerType
    {
        CARD,
        MONTSET,
        NPC
    }

	/// <summary>
	/// 仕途段位
	/// </summary>
	public enum DanType
	{
		/// <summary>
		/// Ranks run upward in declaration order from None = 0 to Master = 7.
		/// </summary>
		None,
		Shield, //御林军
		Bronze, //校尉
		Silver, //指挥使
		Gold,   //将领
		Platinum,//将军
		Diamonds,//大将军
		Master,  //征北大将军
	}


	/// <summary>公会职务</summary>
	public enum UnionPositionType  // 0，1，2 分别代表成员，长老，会长
    {
		/// <summary>幕僚</summary>
        MEMENBER = 0,
		/// <summary>宗卿</summary>
        ELDERS = 1,
		/// <summary>宗主</summary>
        PRESIDENT = 2
    }
}
