/// <summary>
/// Sends the two ashram requests, each showing the waiting indicator first; UIAshramReception may
/// hide it when the reply arrives.
/// </summary>
public class UIAshramRequest 
{
    /// <summary>
    /// 获取银币
    /// </summary>
    public static void GetEXP()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.ASHRAM, (int)AshramCmd.GET_EXP);
    }

    public static void GetAshramInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.ASHRAM, (int)AshramCmd.GET_ASHRAM_INFO);
    }
}
