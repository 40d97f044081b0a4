/// <summary>
/// Dispatches workshop replies. The waiting indicator is hidden only outside the initial request
/// and data loading, and only for commands below INITLOAD. Both replies show the server's tip and
/// stop on a non-success result. Otherwise, info goes to UIWorkShopDatMgr.GetWorkShopData and is
/// reported to GameInitRequest as received, and collected gold goes to GetGold.
/// </summary>
public class UIWorkShopReception : NetBaseReception<UIWorkShopReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        WorkShopCmd cmd = (WorkShopCmd)mCmd;
        if (!GameInitRequest.isInitRequest && cmd<WorkShopCmd.INITLOAD && !GameInitRequest.isGettingData)
        {
            UIWaiting.Hide();
        }
        switch (cmd)
        {
            case WorkShopCmd.GET_WORKSHOP_INFO:
                UIWorkShopNetVo.GetWorkShopInfoSVo vo = json.ToObject<UIWorkShopNetVo.GetWorkShopInfoSVo>();
                if (vo.result != GameModuleConstant.SUCCESS)
                {
                    NetResultCode.TipResult(vo.result);
                    return;
                }
                PureSingleton<UIWorkShopDatMgr>.instance.GetWorkShopData(vo);
                GameInitRequest.ReceptionData();
                break;
            case WorkShopCmd.GET_GOLD:
                UIWorkShopNetVo.GetGoldSVo vo1 = json.ToObject<UIWorkShopNetVo.GetGoldSVo>();
                if (vo1.result != GameModuleConstant.SUCCESS)
                {
                    NetResultCode.TipResult(vo1.result);
                    return;
                }
                PureSingleton<UIWorkShopDatMgr>.instance.GetGold(vo1);
                break;
        }
    }
}
