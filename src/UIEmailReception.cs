/*
 * Handles email module replies and pushes from the server. Each message first hides the waiting
 * overlay, unless game init is running or the command number is 10000 or above. Read, claim and
 * delete replies carry only a result code: a failure shows a tip and stops, and a success posts a
 * message or shows a dialog. List and push commands update UIEmailDataMgr, which posts its own
 * refresh messages.
 */
using UnityEngine;

public class UIEmailReception : NetBaseReception<UIEmailReception>, INetReception
{
    public void ProcessNetMessage (int mCmd, string json, string clientJson)
    {
		// The overlay stays up during init requests or data loading, and for command numbers of
		// 10000 and above.
		if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
		{
			UIWaiting.Hide();
		}
        EmailCmd cmd = (EmailCmd)mCmd;
        switch (cmd)
        {
            case EmailCmd.EMAIL_READ://邮件_阅读
                UIEmailNetVo.EmailReadSVo emailReadSVo = Util.ToObject<UIEmailNetVo.EmailReadSVo>(json);
                if (emailReadSVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(emailReadSVo.result);
                    return;
                }
                else 
                {
                    // No local mail state is changed here; only the message is posted.
                    MessageCenter.PostMessage(EMessage.EMail_Read_Success);//邮件-阅读成功
                }
                break;
            case EmailCmd.EMAIL_GET_ITEM://邮件_领取附件
                UIEmailNetVo.EmailGetItemSVo emailGetItemSVo = Util.ToObject<UIEmailNetVo.EmailGetItemSVo>(json);
                if (emailGetItemSVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(emailGetItemSVo.result);
                    return;
                }
                else 
                {
                    UIDialog.Show("ui_mail_GetSuccess");
                    MessageCenter.PostMessage(EMessage.EMail_GetItem_Success);//邮件-附件领取成功
                }
                break;
            case EmailCmd.EMAIL_DELETE://邮件_删除
                UIEmailNetVo.EmailDeleteSVo emailDeleteSVo = Util.ToObject<UIEmailNetVo.EmailDeleteSVo>(json);
                if (emailDeleteSVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(emailDeleteSVo.result);
                    return;
                }
                else
                {
                    // A delete reply posts no message. In this handler the list shrinks only on a
                    // PUSH_REMOVE_EMAIL push.
                    UIDialog.Show("ui_mail_DeleteSuccess");
                }
                break;
            case EmailCmd.GET_EMAIL_LIST://获取邮件
                UIEmailNetVo.EmailListSVo emailListSVo = Util.ToObject<UIEmailNetVo.EmailListSVo>(json);
                PureSingleton<UIEmailDataMgr>.instance.SetMailData(emailListSVo.emailList);
                // Called after the list has been stored in UIEmailDataMgr.
                GameInitRequest.ReceptionData();
                break;
            case EmailCmd.PUSH_ADD_EMAIL://推送增加邮件
                // The push body is parsed directly as an EmailInfoVo, not wrapped in EmailSendSVo.
                EmailInfoVo emailPushSVo = Util.ToObject<EmailInfoVo>(json);
                PureSingleton<UIEmailDataMgr>.instance.AddMail(emailPushSVo);
                break;
            case EmailCmd.PUSH_REMOVE_EMAIL://删除邮件
                UIEmailNetVo.PushDeleteSVo pushDeleteSVo = Util.ToObject<UIEmailNetVo.PushDeleteSVo>(json);
                PureSingleton<UIEmailDataMgr>.instance.RemoveMail(pushDeleteSVo.emailId);
                break;
            // Unknown commands are ignored.
            default:
                break;
        }
    }
}
