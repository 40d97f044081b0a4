/*
 * Message shapes for the welfare features. The SVo classes hold server replies and pushes, and the
 * CVo classes are request bodies. They contain only fields, except CumulativeInfoVo, whose two
 * properties look up the matching config row on demand. List fields start as empty lists rather
 * than null.
 */
using System.Collections.Generic;

public class UIWelfareNetVo
{
    #region SVO

    #region 得到签到信息返回
    //登录后服务器推的

    public class PushSignInfoSVo
    {
        public int totalNum;
        public List<SignInfoVo> signList= new List<SignInfoVo>();
		public List<TotalQianDaoInfoVo> totalQianDaoInfoVos = new List<TotalQianDaoInfoVo>();
    }

    public class SignInfoVo
    {
        public int days;
        public bool isSign;
    }
	public class TotalQianDaoInfoVo
	{
		public int id;
		public bool isGet; 
	}
	#endregion

	// 在线礼包信息
	public class GetOnlineInfoSVo
	{
		public int times;
		public List<OnlineInfoVo> onlineInfoVos = new List<OnlineInfoVo>();
	}

	public class GetNoviceInfoSVo
	{
		public int days;
		public int signNum;
		public bool isGetContinuity;
		public List<SignInfoVo> NoviceList = new List<SignInfoVo>();
	}

	public class OnlineInfoVo
	{
		public int rewardId;
		public bool isGet;
	}

	#region 查询成长基金信息

	public class GetCardInfoSVo
	{
		public bool isBuyMonth ;
		public bool isGetMonthReward;
		public int currMonthDay;
		public bool isBuySupreme;
		public int currGetLevel;
		public int currLevel;
	}
	#endregion

	#region 不同活动进度奖励信息

	/// <summary>
	/// 增加返回Info
	/// </summary>
	public class CumulativeInfoVo
	{
		public bool isGet;
		public int id;
		public TopUpCfg topupCfg;
		/// <summary>
		/// Loads the top-up config by id on first read and caches it in topupCfg. Which table
		/// applies is decided by the shared cumulative reply held in UIWelfareDatMgr, not by this
		/// object, so that reply must be stored first. When its type is not TopUp this returns the
		/// field as it stands, null unless set directly, and nothing is cached.
		/// </summary>
		public TopUpCfg TopUpCfg 
		{
			get 
			{
				if(topupCfg==null &&PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.type == CumulativeType.TopUp)
				{
					topupCfg = BaseCfgHelper<TopUpCfgHelper,TopUpCfg>.instance.GetCfg(id);
				}
				return topupCfg;
			}
		}
		public TotalCostCfg totalCostCfg;
		/// <summary>
		/// Same lazy lookup for the cost config, made only when the shared cumulative type is Cost.
		/// </summary>
		public TotalCostCfg TotalCostCfg 
		{
			get 
			{
				if(totalCostCfg==null &&PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.type == CumulativeType.Cost)
				{
					totalCostCfg = BaseCfgHelper<TotalCostCfgHelper,TotalCostCfg>.instance.GetCfg(id);
				}
				return totalCostCfg;
			}
		}
	}
	public class GetCumulativeInfoSVo
	{
	    public CumulativeType type;
	    public int currNum;
	    public int stage;
		public List<CumulativeInfoVo> infoVo = new List<CumulativeInfoVo>();
	}
	#endregion

	#region 节日1信息
	public class GetFestivalOneInfoSVo
	{
		public List<int> exchangeList = new List<int>();
	}
	#endregion

	#region 节日2信息
	public class GetFestivalTwoInfoSVo
	{
		public List<FestivalTwoInfoVo> infoVo = new List<FestivalTwoInfoVo>();
	}
	public class FestivalTwoInfoVo
	{
		public int giftId;
		public bool isBuy;
	}
	#endregion


	#region 推其他活动（限时）状态变化
	public class PushActivityStateSVo
	{
		public int type;
		public bool isOpen;
		public int stage;
	}
    #endregion

	//打开首页后推一次限时活动开启的情况
	public class PushAllActivityStateSVo
	{
		public bool isOpenTopUp; // 30起天之内日日返利活动
		public bool isOpenCost; // 消耗钻石活动
		public bool isOpenFestOne; // 节日活动1
		public bool isOpenFestTwo; // 节日活动2
	}

    #endregion

    #region CVO

    #region 领取在线礼包

    public class GetOnlineRewardCVo
	{
		public int rewardId;
	}
	#endregion

	#region 补签请求
	//请求
	public class BuqianCVo
	{
		public int buQianDay;
	}
	#endregion

	#region 领取累计签到

	public class GetTotalQianDaoCVo
	{
		public int rewardId;
	}
	#endregion

	#region 领取基金奖励
	public class GetCardRewardCVo
	{
		public int type; // 0 月卡 1至尊宝箱
	}
	#endregion

	#region 礼包购买
	public class BuyGiftCVo
	{
		public int giftId;
	}
	#endregion

	#region 兑换请求
	public class ExchangeRewardCVo
	{
		public int ExchangeId;
	}

	#endregion
	#region 获取累积活动状态
	public class GetCumulativeInfoCVo
	{
		public int type; // 0 充值 1消耗
	}
	#endregion

	#region 领取充值奖励
	public class GetCumulativeRewardCVo
	{
		public int type;
		public int id;
	}
	#endregion
	#region 领取新手活动奖励
	public class GetNoviceRewardCVo
	{
		public int type;
		public int rewardId;
	}

	#endregion

    #endregion
}
