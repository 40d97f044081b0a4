/// <summary>
/// Sends the two workshop requests, each showing the waiting indicator first; UIWorkShopReception
/// may hide it when the reply arrives.
/// </summary>
public class UIWorkShiopRequest 
{
    /// <summary>
    /// 获取银币
    /// </summary>
    public static void GetGold()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WORKSHOP, (int)WorkShopCmd.GET_GOLD);
    }

    public static void GetWorkshopInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.WORKSHOP, (int)WorkShopCmd.GET_WORKSHOP_INFO);
    }
}
