/*
 * Holds the client-side welfare state in a singleton. Each handler stores a server response in a
 * field and then posts MessageCenter messages so that views refresh and red-point checks run.
 * UIWelfareRequest writes rewardID, type and ToTaiQianId here before sending, and the row items
 * read time, cumativeVo and allState-related data and write onlineRewardId. allState must already
 * be set by PushAllActivityState before GetCumulativeInfo, either festival handler or
 * PushActivityInfo runs, because they read or write its flags.
 */
using System.Collections.Generic;
using UIFramework;

public class UIWelfareDatMgr : PureSingleton<UIWelfareDatMgr>, IDispose
{
    /// <summary>
    /// 在线奖励的时间
    /// </summary>
    public int time;
    /// <summary>
    /// 是否是第一次进入在线奖励界面
    /// </summary>
    internal bool isOpenOnline;
    /// <summary>
    /// 奖励的数据
    /// </summary>
    internal List<UIWelfareNetVo.OnlineInfoVo> onlineVo = new List<UIWelfareNetVo.OnlineInfoVo>();
    /// <summary>
    /// Alert Open Label
    /// </summary>
    internal int onlineRewardId;
    /// <summary>
    /// 签到的数据
    /// </summary>
    internal UIWelfareNetVo.PushSignInfoSVo signVo;
    /// <summary>
    /// 财神节的数据
    /// </summary>
    internal UIWelfareNetVo.GetCardInfoSVo cardVo;
    /// <summary>
    /// 活动开启的状态
    /// </summary>
    internal UIWelfareNetVo.PushAllActivityStateSVo allState;
    /// <summary>
    /// 新手签到数据
    /// </summary>
    internal UIWelfareNetVo.GetNoviceInfoSVo noviceVo;
    /// <summary>
    /// 累计充值/消费数据
    /// </summary>
    internal UIWelfareNetVo.GetCumulativeInfoSVo cumativeVo;
    /// <summary>
    /// 节日礼包1/2数据
    /// </summary>
    internal UIWelfareNetVo.GetFestivalOneInfoSVo oneVo;
    internal UIWelfareNetVo.GetFestivalTwoInfoSVo twoVo;
    /// <summary>
    /// Alert 打开时的奖励ID
    /// </summary>
    internal int rewardID;
    /// <summary>
    /// Alert Open Label
    /// </summary>
    internal int type;
    /// <summary>
    /// 累签奖励的ID
    /// </summary>
    internal int ToTaiQianId;

    /// <summary>
    /// 在线奖励
    /// </summary>
    internal void GetOnlineInfo(UIWelfareNetVo.GetOnlineInfoSVo vo)
    {
        time = vo.times;
        onlineVo = vo.onlineInfoVos;
        // isOpenOnline works as a one-shot flag. The first response after it is set opens the
        // welfare panel with UIWelfareType.Online and clears the flag; later responses only post a
        // refresh.
        if (isOpenOnline)
        {
            isOpenOnline = false;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Welfare, UIWelfareType.Online);
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Refresh_Online);
        }
        // The red-point check is posted after either branch.
        MessageCenter.PostMessage(EMessage.RedPoint_Online_Check);
    }
    /// <summary>
    /// 在线签到
    /// </summary>
    internal void GrtSignInfo(UIWelfareNetVo.PushSignInfoSVo vo)
    {
        signVo = vo;
        //通知前端数据已经改变
        MessageCenter.PostMessage(EMessage.Refresh_Sign);
        //红点提示
        MessageCenter.PostMessage(EMessage.RedPoint_Sign_Check);
    }
    /// <summary>
    /// 财神节
    /// </summary>
    internal void GetCardInfo(UIWelfareNetVo.GetCardInfoSVo vo)
    {
        cardVo = vo;
        //通知前端数据已经改变
        MessageCenter.PostMessage(EMessage.Refresh_Card);
        //红点提示
        MessageCenter.PostMessage(EMessage.RedPoint_Card_Check);
    }
    /// <summary>
    /// 全部活动的开启状态
    /// </summary>
    internal void PushAllActivityState(UIWelfareNetVo.PushAllActivityStateSVo vo)
    {
        allState = vo;
    }
    /// <summary>
    /// 新手签到
    /// </summary>
    internal void GetNoviceInfo(UIWelfareNetVo.GetNoviceInfoSVo vo)
    {
        noviceVo = vo;
        MessageCenter.PostMessage(EMessage.Refresh_Novice);
        // The seven-day red-point check is posted only while creatDays is 7 or less.
        if (PlayerData.playerVo.creatDays <= 7)
        {
            MessageCenter.PostMessage(EMessage.RedPoint_Seven_Check);
        }
    }
    /// <summary>
    /// 累计充值/消费
    /// </summary>
    internal void GetCumulativeInfo(UIWelfareNetVo.GetCumulativeInfoSVo vo)
    {
        cumativeVo = vo;
        MessageCenter.PostMessage(EMessage.Refresh_Cumulative);
        // The refresh is posted for every response. The red-point check goes out only for the type
        // whose activity flag is open, and any other type posts nothing further.
        if (vo.type == CumulativeType.TopUp && PureSingleton<UIWelfareDatMgr>.instance.allState.isOpenTopUp)
        {
            MessageCenter.PostMessage(EMessage.RedPoint_TotalTopup_Check);
        }
        else if (vo.type == CumulativeType.Cost && PureSingleton<UIWelfareDatMgr>.instance.allState.isOpenCost)
        {
            MessageCenter.PostMessage(EMessage.RedPoint_TotalCost_Check);
        }
    }
    /// <summary>
    /// 节日礼包1
    /// </summary>
    internal void GetFestivalOneInfo(UIWelfareNetVo.GetFestivalOneInfoSVo vo)
    {
        oneVo = vo;
        // The refresh is gated on the open flag, but the red-point check is posted every time.
        if (PureSingleton<UIWelfareDatMgr>.instance.allState.isOpenFestOne)
        {
            MessageCenter.PostMessage(EMessage.Refresh_Festival_One);
        }
        MessageCenter.PostMessage(EMessage.RedPoint_One_Check);
    }
    /// <summary>
    /// 节日礼包2
    /// </summary>
    internal void GetFestivalTwoInfo(UIWelfareNetVo.GetFestivalTwoInfoSVo vo)
    {
        twoVo = vo;
        // Unlike festival one, no red-point check is posted here.
        if (PureSingleton<UIWelfareDatMgr>.instance.allState.isOpenFestTwo)
        {
            MessageCenter.PostMessage(EMessage.Refresh_Festival_Two);
        }
    }
    /// <summary>
    /// 更新全部活动的状态信息
    /// </summary>
    internal void PushActivityInfo(UIWelfareNetVo.PushActivityStateSVo vo)
    {
        // Types 1 to 4 set the top-up, cost, festival-one and festival-two flags in place. Any
        // other value changes nothing, but the panel refresh is still posted.
        switch (vo.type)
        {
            case 1:
                allState.isOpenTopUp = vo.isOpen;
                break;
            case 2:
                allState.isOpenCost = vo.isOpen;
                break;
            case 3:
                allState.isOpenFestOne = vo.isOpen;
                break;
            case 4:
                allState.isOpenFestTwo = vo.isOpen;
                break;
        }
        MessageCenter.PostMessage(EMessage.Refresh_Welfare_Panel);
    }

    public void Dispose() { }
}
