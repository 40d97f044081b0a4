using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 邮件数据
/// </summary>
public class EmailInfoVo
{
    public int id;
    public string name;
    /// <summary>
    /// This is a language key for the default sender, kept when the JSON has no from field.
    /// </summary>
    public string from = "ui_mail_sendman1"; //发件人
    public string content;
    public long sendTime; //发送时时间
    public long endTime;  //结束时间
    public bool isRead;
    public bool isGetItem;
    public bool isNeedTurn;
    /// <summary>
    /// These lists start empty so that UpdateItem can read Count even when the JSON leaves the
    /// field out.
    /// </summary>
    public List<ItemData> items = new List<ItemData>();
    public List<int> cards = new List<int>();
    public List<string> paramList = new List<string>();
}

public class UIEmailNetVo
{
    /// <summary>
    /// 获取邮箱信息请求参数
    /// </summary>
    public class EmailListCVo
    {

    }
    /// <summary>
    /// 获取邮箱信息请求结果
    /// </summary>
    public class EmailListSVo
    {
        public List<EmailInfoVo> emailList;
    }
    /// <summary>
    /// 阅读邮件请求参数
    /// </summary>
    public class EmailReadCVo
    {
        public int emailId;
    }
    /// <summary>
    /// 阅读邮件请求结果
    /// </summary>
    public class EmailReadSVo
    {
        public EResultCode result;
    }
    /// <summary>
    /// 领取邮件道具请求参数
    /// </summary>
    public class EmailGetItemCVo
    {
        public int emailId;
    }
    /// <summary>
    /// 领取邮件道具请求结果
    /// </summary>
    public class EmailGetItemSVo
    {
        public EResultCode result;
    }
    /// <summary>
    /// 删除邮箱信息请求参数
    /// </summary>
    public class EmailDeleteCVo
    {
        public int emailId;
    }
    /// <summary>
    /// 删除邮箱信息请求结果
    /// </summary>
    public class EmailDeleteSVo
    {
        public EResultCode result;
    }
    /// <summary>
    /// 推送的邮件信息
    /// </summary>
    public class EmailSendSVo
    {
        public EmailInfoVo email;
    }
    /// <summary>
    /// 推送的邮件删除信息
    /// </summary>
    public class PushDeleteSVo
    {
        public int emailId;
    }
}
