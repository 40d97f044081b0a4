/*
 * Handles activity module replies: first top-up status and reward, random activity info, and gift
 * claims. Each reply hides the waiting overlay outside init when the command number is below
 * 10000. Status and reward replies update UIFirstTopupDataMgr, and activity info replaces the
 * stored random activity record. A successful gift claim closes the buy-gift view, hides its icon,
 * and marks the stored record as rewarded and closed.
 */
using UnityEngine;

/// <summary>
/// NetBaseReception子类(broadcast接口)
/// </summary>
public class UIFirstTopupReception : NetBaseReception<UIFirstTopupReception>, INetReception
{
    public void ProcessNetMessage (int mCmd, string json, string clientJson)
    {
		FirstTopupCmd cmd = (FirstTopupCmd)mCmd;
		if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
		{
			UIWaiting.Hide();
		}
        switch (cmd)
        {
            case FirstTopupCmd.FIRST_CHARGE_STATUS:
                UIFirstTopupNetVo.FirstChargeStatusSVo firstChargeStatusSVo = Util.ToObject<UIFirstTopupNetVo.FirstChargeStatusSVo>(json);
				GameInitRequest.Reception ();
                PureSingleton<UIFirstTopupDataMgr>.instance.SetFirstChangeState(firstChargeStatusSVo.status);
                break;
            case FirstTopupCmd.GET_FIRST_CHARGE_REWARD:
                CommonResult result = Util.ToObject<CommonResult>(json);
                if (result.result != EResultCode.success)
                {
                    NetResultCode.TipResult(result.result);
                    return;
                }
                // Change_FirstTopup is posted here and again inside SetFirstChangeState. While the
                // first top-up panel observes, each post sends a status query.
                MessageCenter.PostMessage(EMessage.Change_FirstTopup);
                PureSingleton<UIFirstTopupDataMgr>.instance.SetFirstChangeState(UIFirstTopupNetVo.FirstChangeState.Already_Get);
                // ShowCard_FirstTopup is posted from the dialog's button callback, not right away.
                UIDialog.ShowOneBtn("ui_mail_GetSuccess", ()=>{
                    MessageCenter.PostMessage(EMessage.ShowCard_FirstTopup);
                });
                break;
			case FirstTopupCmd.GET_ACTIIVITY_INFO:
				UIFirstTopupNetVo.RandomActivityInfoSvo randomActivityInfoSvo = Util.ToObject<UIFirstTopupNetVo.RandomActivityInfoSvo>(json);
				GameInitRequest.ReceptionData ();
				PureSingleton<UIDiscountActivityDataMgr>.instance.SetRandomData(randomActivityInfoSvo);
				break;
			case FirstTopupCmd.Get_Gift:
				CommonResult getGfit = Util.ToObject<CommonResult>(json);
				if (getGfit.result != EResultCode.success)
				{
					NetResultCode.TipResult(getGfit.result);
					return;
				}
				UIDialog.Show("ui_mail_GetSuccess");
				MessageCenter.PostMessage(EMessage.Hide_View,UIFramework.EPanelID.BuyGift);
				MessageCenter.PostMessage(EMessage.Hide_BuyGif_Icon);
				// isGetReward is set before RandomActivityOpen, so when the setter posts
				// Get_DisActRam_Data, the discount panel's check already sees the reward taken and
				// hides.
				PureSingleton<UIDiscountActivityDataMgr>.instance.randomActivityItem.isGetReward = true;
				PureSingleton<UIDiscountActivityDataMgr>.instance.randomActivityItem.RandomActivityOpen = false;
				break;
        }
    }
}
