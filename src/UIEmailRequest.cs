 /*
  * Static senders for email module commands. Delete, claim and read each show the waiting overlay
  * and send a body that holds only the mail id; UIEmailReception hides the overlay when the reply
  * arrives. Fetching the list sends no body and shows no overlay.
  */
 using UnityEngine;

 public class UIEmailRequest
{
    /// <summary>
    /// 获取列表信息
    /// </summary>
     public static void GetEmailList()
    {
        GameSocket.SendMessage(ENetModule.EMAIL, (int)EmailCmd.GET_EMAIL_LIST);
    }

    /// <summary>
    ///删除邮件
    /// </summary>
    public static void DelectMail(int mailID)
    {
	  UIWaiting.Show();
      UIEmailNetVo.EmailDeleteCVo emailDeleteCVo = new UIEmailNetVo.EmailDeleteCVo ();
      emailDeleteCVo.emailId = mailID;//邮箱ID
      GameSocket.SendMessage (ENetModule.EMAIL, (int)EmailCmd.EMAIL_DELETE, emailDeleteCVo);//删除邮件
    }
    /// <summary>
    /// 获取邮件道具
    /// </summary>
     public static void GetMailItem(int mailID)
    {
	 UIWaiting.Show();
     UIEmailNetVo.EmailGetItemCVo emailGetItemCVo = new UIEmailNetVo.EmailGetItemCVo ();
     emailGetItemCVo.emailId = mailID;//邮箱ID
     GameSocket.SendMessage (ENetModule.EMAIL, (int)EmailCmd.EMAIL_GET_ITEM, emailGetItemCVo);
    }
  	/// <summary>
 	/// 读取邮件
 	/// </summary>
     public static void ReadMail(int mailID)
    {
     // UIEmailItem sends this when an unread mail is clicked.
     UIWaiting.Show();
      UIEmailNetVo.EmailReadCVo emailReadCVo = new UIEmailNetVo.EmailReadCVo ();
      emailReadCVo.emailId = mailID;//邮箱ID
      GameSocket.SendMessage (ENetModule.EMAIL, (int)EmailCmd.EMAIL_READ, emailReadCVo);
    }
}
