/*
 * One row of the mail scroll grid. Binding caches the child widgets once, then UpdateItem redraws
 * the icon, title, date and attachment mark from an EmailInfoVo. Clicking a row records it as the
 * panel's OnPostItem. A read mail opens the mail view directly, while an unread one first sends a
 * read request to the server.
 */
using UnityEngine;

/// <summary>
/// 邮件---item
/// </summary>
public class UIEmailItem : GridPartItem<EmailInfoVo>,IDispose
{
    private UISprite MailIcon;                 //邮件标志图
    private UILabel MailTitle;                  //邮件标题
    private UILabel SendingTime;              //邮件发送时间
    private UISprite MarkSprite;               //是否领取附件标记
    internal EmailInfoVo data;
    public UIEmailItem()
    { }
    public UIEmailItem(GameObject go, UIEmailPanel parent)
    {
        OnBindItemElements(go, parent);
    }
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        MailIcon = GameObjectUtil.FindChild(go, "MailIcon").GetComponent<UISprite>();
        MailTitle = go.transform.Find("Title").GetComponent<UILabel>();
        SendingTime = go.transform.Find("SendTime").GetComponent<UILabel>();
        MarkSprite = go.transform.Find("Mark").GetComponent<UISprite>();
        //对应邮件，显示邮件内容
        MyEventListener.Get(go).onClick = g =>
        {
            UIEmailPanel panel = parentPanel as UIEmailPanel;
            panel.OnPostItem = this;
            if (data.isRead)
            {
				MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.OpenMail, data);
            }
            else
            {
                UIEmailRequest.ReadMail(data.id); //发送读取邮件协议
            }
        };
    }
    public override void UpdateItem(EmailInfoVo item)
    {
        data = item;
        MailIcon.spriteName = item.isRead ? "邮件已读" : "邮件未读";
        if (item.isNeedTurn)
        {
            // When isNeedTurn is set, name is used as a localization key rather than as display
            // text.
            MailTitle.text = Language.text(item.name);
        }
        else
        {
            MailTitle.text = item.name;
        }
        SendingTime.text = UIEMailUtil.GetSendingTime(item.sendTime,item.endTime);
        // The mark shows only for mails that have cards or items whose attachments are not yet
        // taken.
        if (item.cards.Count == 0 && item.items.Count == 0)
        {
            MarkSprite.gameObject.SetActive(false);
        }
        else
        {
            MarkSprite.gameObject.SetActive(!item.isGetItem);
        }
    }
    /// <summary>
    /// Redraws from the last data passed to UpdateItem.
    /// </summary>
    public void RefreshData()
    {
        UpdateItem(data);
    }
    public void Dispose()
    {

    }
}
