/*
 * Wires the mail list panel to MessageCenter while the panel's observers are active. List changes
 * refresh the panel, and read or claim successes update the mail item the panel last posted
 * (OnPostItem). The remove delegate unsubscribes exactly the handlers the add delegate subscribed,
 * so the two must change together.
 */
using UnityEngine;
using UIFramework;

public class UIEmailLogic : UIBaseLogic<UIEmailPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.EMail_Add_Mail, panel.RefreshData);
            MessageCenter.AddMessage(EMessage.EMail_Refresh_List, panel.RefreshData);

            MessageCenter.AddMessage(EMessage.EMail_Read_Success, OnReadDone);
            MessageCenter.AddMessage(EMessage.EMail_GetItem_Success, OnGetItemDone);
        };

        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.EMail_Add_Mail, panel.RefreshData);
            MessageCenter.RemoveMessage(EMessage.EMail_Refresh_List, panel.RefreshData);

            MessageCenter.RemoveMessage(EMessage.EMail_Read_Success, OnReadDone);
            MessageCenter.RemoveMessage(EMessage.EMail_GetItem_Success, OnGetItemDone);
        };
    }

    private void OnGetItemDone()
    {
        panel.OnPostItem.data.isGetItem = true;
        panel.OnPostItem.RefreshData();
    }

    private void OnReadDone()
    {
        panel.OnPostItem.data.isRead = true;
        panel.OnPostItem.RefreshData();
        // After a read succeeds, the mail detail view opens with that mail's data. Posting
        // InspectMail then makes RedPointManager recheck the mail mark.
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.OpenMail, panel.OnPostItem.data);
        MessageCenter.PostMessage(EMessage.InspectMail);//查询是否显示红颜
    }
}
