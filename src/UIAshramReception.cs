/// <summary>
/// Dispatches ashram replies by command. It hides the waiting indicator only when the game is not
/// in its initial request, is not getting data, and the command is below INITLOAD. Info replies are
/// parsed, passed to UIAshramDatMgr.GetWorkShopData, and reported to GameInitRequest as received.
/// Experience replies show the server's tip and stop on a non-success result; otherwise they go to
/// UIAshramDatMgr.GetEXP.
/// </summary>
public class UIAshramReception : NetBaseReception<UIAshramReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        AshramCmd cmd = (AshramCmd)mCmd; ;
        if (!GameInitRequest.isInitRequest && cmd < AshramCmd.INITLOAD && !GameInitRequest.isGettingData)
        {
            UIWaiting.Hide();
        }
        switch (cmd)
        {
            case AshramCmd.GET_ASHRAM_INFO:
                UIAshramNetVo.GetAshramInfoSVo vo = json.ToObject<UIAshramNetVo.GetAshramInfoSVo>();
                PureSingleton<UIAshramDatMgr>.instance.GetWorkShopData(vo);
                GameInitRequest.ReceptionData();
                break;
            case AshramCmd.GET_EXP:
                UIAshramNetVo.GetExpSVo vo1 = json.ToObject<UIAshramNetVo.GetExpSVo>();
                if (vo1.result != GameModuleConstant.SUCCESS)
                {
                    NetResultCode.TipResult(vo1.result);
                    return;
                }
                PureSingleton<UIAshramDatMgr>.instance.GetEXP(vo1);
                break;
        }
    }
}
