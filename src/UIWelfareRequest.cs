/*
 * Static senders for welfare requests. Each method shows the waiting indicator, fills a request
 * object when it needs one, and sends on the WELFARE module with its own message number. Several
 * senders first record a value on UIWelfareDatMgr. rewardID is written by BuQian, GetCardReward,
 * GetNoviceReward, GetCumulativeReward, ExchangeFestivalOenReward and BuyGift, so the latest of
 * these calls wins. Replies are not handled here.
 */
using UIFramework;

/// <summary>
/// API.
/// 20161010
/// </summary>
public class UIWelfareRequest
{
    /// <summary>
    /// 获取活动开启的状态
    /// </summary>
    public static void GetAllActiveState()
    {
        // The waiting indicator is shown before every send; none of these methods hides it.
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 12);
    }
    /// <summary>
    /// 获取在线奖励
    /// </summary>
    /// <param name="id">Reward Id</param>
    public static void GetOnlineReward(int id)
    {
        UIWaiting.Show();
        var cVo = new UIWelfareNetVo.GetOnlineRewardCVo();
        cVo.rewardId = id;
        // The reward id travels in the request object; the online row item stores it on the
        // manager separately.
        GameSocket.SendMessage(ENetModule.WELFARE, 1, cVo);
    }
    /// <summary>
    /// 获取在线信息
    /// </summary>
    public static void GetOnlineInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 2);
    }
    /// <summary>
    /// 获取签到信息
    /// </summary>
    public static void GetSignInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 15);
    }
    /// <summary>
    /// 签到
    /// </summary>
    public static void Sign()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 3);
    }
    /// <summary>
    /// 补签
    /// </summary>
    /// <param name="id">补签的日期（已签到过的日期）</param>
    public static void BuQian(int id)
    {
        UIWaiting.Show();
        var cVo = new UIWelfareNetVo.BuqianCVo();
        // The make-up day is cached in rewardID before it is placed on the request.
        PureSingleton<UIWelfareDatMgr>.instance.rewardID = id;
        cVo.buQianDay = id;
        GameSocket.SendMessage(ENetModule.WELFARE, 16, cVo);
    }
    /// <summary>
    /// 领取累签奖励
    /// </summary>
    /// <param name="id">累签奖励的id</param>
    public static void TotalQianDao(int id)
    {
        UIWaiting.Show();
        var cVo = new UIWelfareNetVo.GetTotalQianDaoCVo();
        cVo.rewardId = id;
        //本地缓存累签奖励的ID
        PureSingleton<UIWelfareDatMgr>.instance.ToTaiQianId = id;
        GameSocket.SendMessage(ENetModule.WELFARE, 17, cVo);
    }
    /// <summary>
    /// 获取财神节信息
    /// </summary>
    public static void GetCardInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 8);
    }
    /// <summary>
    /// 领取财神卡资源
    /// </summary>
    public static void GetCardReward(int type)
    {
        UIWaiting.Show();
        var cVo = new UIWelfareNetVo.GetCardRewardCVo();
        cVo.type = type;
        //本地缓存财神卡类别
        PureSingleton<UIWelfareDatMgr>.instance.rewardID = type;
        GameSocket.SendMessage(ENetModule.WELFARE, 9, cVo);
    }
    /// <summary>
    /// 获取新手签到
    /// </summary>
    public static void GetNoviceInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 7);
    }
    /// <summary>
    /// 领取新手签到奖励
    /// </summary>
    /// <param name="type">活动类型-1签到2等级3ＶＩＰ</param>
    /// <param name="id">奖励的ＩＤ</param>
    public static void GetNoviceReward(int type, int id)
    {
        UIWaiting.Show();

        var cVo = new UIWelfareNetVo.GetNoviceRewardCVo();
        cVo.type = type;
        cVo.rewardId = id;
        //本地缓存alert显示时的类型
        PureSingleton<UIWelfareDatMgr>.instance.rewardID = type;
        GameSocket.SendMessage(ENetModule.WELFARE, 6, cVo);
    }
    /// <summary>
    /// 获取累计充值/消费
    /// </summary>
    /// <param name="type">累计类型</param>
    public static void GetCumulativeInfo(int type)
    {
        UIWaiting.Show();
        var cVo = new UIWelfareNetVo.GetCumulativeInfoCVo();
        cVo.type = type;
        // The type is sent but not cached here; UIWelfareDatMgr.GetCumulativeInfo branches on the
        // type carried in the reply.
        GameSocket.SendMessage(ENetModule.WELFARE, 4, cVo);
    }
    /// <summary>
    /// 领取累计充值/消费的奖励
    /// </summary>
    /// <param name="type">累计类型</param>
    public static void GetCumulativeReward(int type, int id)
    {
        UIWaiting.Show();
        var cVo = new UIWelfareNetVo.GetCumulativeRewardCVo();
        cVo.type = type;
        cVo.id = id;
        //本地缓存上面操作的类型
        PureSingleton<UIWelfareDatMgr>.instance.type = type;
        //本地缓存alert奖励面板时的ID
        PureSingleton<UIWelfareDatMgr>.instance.rewardID = id;
        GameSocket.SendMessage(ENetModule.WELFARE, 5, cVo);
    }
    /// <summary>
    /// 获取节日礼包1的信息
    /// </summary>
    public static void GetFestivalOneInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 10);
    }
    /// <summary>
    /// 获取节日礼包2的信息
    /// </summary>
    public static void GetFestivalTwoInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WELFARE, 11);
    }
    /// <summary>
    /// 兑换节日礼包1的物品
    /// </summary>
    /// <param name="id">兑换表里的ID</param>
    public static void ExchangeFestivalOenReward(int id)
    {
        UIWaiting.Show();
        var cVo = new UIWelfareNetVo.ExchangeRewardCVo();
        cVo.ExchangeId = id;
        //本地缓存兑换ID  
        PureSingleton<UIWelfareDatMgr>.instance.rewardID = id;
        GameSocket.SendMessage(ENetModule.WELFARE, 13, cVo);
    }
    /// <summary>
    /// 提出购买节日礼包2
    /// </summary>
    /// <param name="id">购买的礼包ID</param>
    public static void BuyGift(int id)
    {
        UIWaiting.Show();
        var cVo = new UIWelfareNetVo.BuyGiftCVo();
        cVo.giftId = id;
        //本地缓存购买礼包ID  
        PureSingleton<UIWelfareDatMgr>.instance.rewardID = id;
        GameSocket.SendMessage(ENetModule.WELFARE, 14, cVo);
    }
}
