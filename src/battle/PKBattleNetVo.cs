/*
 * Data shapes exchanged with the server for PvP: start-battle and revenge requests, the matched
 * opponent, battle initialisation and result pushes, and battle records. Most classes are plain
 * fields filled by JSON deserialisation. Two carry logic: PushBattleResult builds its reward list
 * lazily, and PkRecordVo's IsRead setter posts a red-point refresh message.
 */
using System.Collections.Generic;
using battle;
using static GameType;
namespace battle
{
	public class PKBattleNetVo
	{
		//向服务器请求开始战斗
		public class ToBattleCVo
		{
			//是否战斗
			public bool isBattle;

		}
		//复仇
		public class RevengeCVo
		{
			//敌方玩家id
			public long targetPlayerId;

		}
		//匹配玩家Vo
		public class MatchedPlayerVo : BuildingLevelData
		{
			//玩家id
			public long playerId;
			//玩家名称
			public string playerName;
			//头像
			public string icon;
			//战力
			public int power;
			//人气
			public int popularity;
			//掠夺获得金币
			public int currGoldAccum;
			//最大掠夺金币
			public int maxGoldAccum;

			//掠夺获得经验
			public int currExpAccum;
			//最大掠夺经验
			public int maxExpAccum;
		}
		//匹配玩家结果
		public class MatchPlayerSVo : CommonResult
		{
			public MatchedPlayerVo matchedPlayerVo;
		}
		//战斗结果
		public class PushBattleResult
		{
			//是否获胜
			public bool isWin;
			//掠夺获得金币
			public int getGold;
			//掠夺获得经验
			public int getExp;

			List<ItemData> items;

			/// <summary>
			/// Built on first read and then cached: getGold 200 with getExp 0 gives a single gold
			/// item, and later changes to those fields are not reflected.
			/// </summary>
			internal  List<ItemData> Items {
				get {
					if(items==null){
						items=new List<ItemData>();
						if(getGold!=0){
							items.Add(new ItemData(MoneyType.Gold,getGold));
						}

						if(getExp!=0){
							items.Add(new ItemData(MoneyType.TeamExp,getExp));
						}
					}
					return items;
				}
			}
		}
		//初始化战斗
		public class PushInitPkSVo
		{
			//匹配玩家信息
			public MatchedPlayerVo matchedPlayerVo;
			//我方
			public List<BattleCardVo> ourarmy = new List<BattleCardVo> ();
			//敌方
			public List<BattleCardVo> enemy = new List<BattleCardVo> ();
		}
		//记录Vo
		public class PkRecordVo
		{
			//敌方数据
			public PlayerInfoVo enemyInfo;
			//获得荣誉值
			public int getHonor;
			//抢夺金币
			public int plunderGold;
			//抢夺经验
			public int plunderExp;
			//是否胜利
			public bool isWinner;
			//记录类型
			public RecordType recordType;
			//进攻时间
			public long time;
			internal bool isRead;
			public bool isSevenge;
			public bool isSevengeWin;

			/// <summary>
			/// Every set through this property posts Redpoint_Pk_Logic, even when the value is
			/// unchanged; writing the isRead field directly skips the message.
			/// </summary>
			public bool IsRead {
				get{return isRead;}
				set{
					isRead = value;
					MessageCenter.PostMessage (EMessage.Redpoint_Pk_Logic);
				}
			}
		}
		//记录类型
		public enum RecordType
		{
			Attack,//进攻玩家
			Defense,//被玩家进攻
		}
		//获取战斗记录返回
		public class GetPkRecordsSVo
		{
			/// <summary>
			/// When a record is pushed into this list, time is the value used to tell existing
			/// records apart.
			/// </summary>
			public List<PkRecordVo> records = new List<PkRecordVo> ();
		}
		//推送增加的记录
		public class PushAddRecordsSVo
		{
			public PkRecordVo pkRecordVo;
		}
		//复仇结果
		public class RevengeSVo : CommonResult
		{
			//匹配玩家信息
			public MatchedPlayerVo matchedPlayerVo;
		}
		//重新搜寻玩家
		public class RepeatMatchPlayerSVo : CommonResult
		{
			//匹配玩家信息
			public MatchedPlayerVo matchedPlayerVo;
		}
	}
}
