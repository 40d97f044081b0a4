/// <summary>
/// UIManager网络请求
/// </summary>
public class UIFirstTopupRequest
{
    /// <summary>
    /// 查询首冲状态请求
    /// </summary>
    public static void FirstChargeStatusSVo()
    {
        // The first top-up panel calls this whenever Change_FirstTopup is posted; the reply sets
        // UIFirstTopupDataMgr.state.
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)FirstTopupCmd.FIRST_CHARGE_STATUS);
    }
    /// <summary>
    /// 领取首冲礼包请求
    /// </summary>
    public static void GetFfirstChargeRewad()
    {
	    // Among these senders, only the reward claim shows the waiting overlay.
	    UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int)FirstTopupCmd.GET_FIRST_CHARGE_REWARD);
    }
	/// <summary>
	/// 获取活动信息
	/// </summary>
    public static void GetActiivityInfo()
    {
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int) FirstTopupCmd.GET_ACTIIVITY_INFO);
    }
	/// <summary>
	/// 领取礼包
	/// </summary>
    public static void GetGift()
    {
        // A successful reply marks the random activity as rewarded and closed.
        GameSocket.SendMessage(ENetModule.ACTIVITY, (int) FirstTopupCmd.Get_Gift);
    }
}
