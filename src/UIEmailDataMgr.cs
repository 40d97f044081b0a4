/*
 * Keeps the player's mail list as a singleton and posts messages after each change so views can
 * refresh. InspectMail is posted on every set, add and remove, plus EMail_Add_Mail or
 * EMail_Refresh_List for add and remove. The constructor registers with DisposeDataMgr, and
 * Dispose drops the list, so the next read of mailList starts from an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 邮件---数据管理
/// </summary>
public class UIEmailDataMgr : PureSingleton<UIEmailDataMgr>,IDispose
{
    public UIEmailDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }
    internal List<EmailInfoVo> _mailList = null;

    public List<EmailInfoVo> mailList
    {
        get
        {
            if (_mailList == null)
            {
                _mailList = new List<EmailInfoVo>();
            } 
            return _mailList; 
        }
    }

      /// <summary>
     /// 解析出所有玩家邮箱数据
     /// </summary>
     /// <param name="data"></param>
      public void SetMailData(List<EmailInfoVo> data)
     {
         // The passed list is stored as is; a null argument becomes an empty list on the next
         // mailList read.
         _mailList = data;
         MessageCenter.PostMessage(EMessage.InspectMail);
    }
   
      /// <summary>
      /// 添加数据
      /// </summary>
      /// <param name="item"></param>
      public void AddMail(EmailInfoVo item)
      {
          mailList.Add(item);
          MessageCenter.PostMessage(EMessage.EMail_Add_Mail);
          MessageCenter.PostMessage(EMessage.InspectMail);

      }
      /// <summary>
      /// 删除数据
      /// </summary>
      /// <param name="id"></param>
      public void RemoveMail(int id)
      {
          // Removes every entry with that id. An unknown id changes nothing, but both messages are
          // still posted.
          mailList.RemoveAll(a=>a.id == id);
          MessageCenter.PostMessage(EMessage.EMail_Refresh_List);
          MessageCenter.PostMessage(EMessage.InspectMail);
      }
      /// <summary>
      /// 获得数据
      /// </summary>
      /// <param name="id"></param>
      /// <returns></returns>
      public EmailInfoVo GetItem(int id)
      {
         return mailList.Find(a =>a.id ==id);
      }
      public void Dispose()
      {
          _mailList = null;
      }
      internal List<EmailInfoVo> unReadMail
      {
          // Builds a new list of the unread mails on each access.
          get { return mailList.FindAll(a => a.isRead == false); }
      }
    }
