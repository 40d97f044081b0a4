/*
 * Drives the opened-mail panel. Its get button either claims the attachment or deletes the mail
 * and closes the view. A claim-success message marks the data as claimed and refreshes the panel.
 */
using UnityEngine;
using UIFramework;

public class UIOpenMailLogic : UIBaseLogic<UIOpenMailPanel>
{
    protected override void InitPanel()
    {
        panel.OnGet = g =>
        {
            // Claims only when the attachment has not been taken and isNull is false. Otherwise
            // the button deletes the mail.
            if (!panel.data.isGetItem && !panel.isNull)
            {
                UIEmailRequest.GetMailItem(panel.data.id);
            }
            else
            {
                UIEmailRequest.DelectMail(panel.data.id);
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.OpenMail);
            }
            // The waiting overlay is shown in both branches while the request is pending.
            UIWaiting.Show();
        };

        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.OpenMail);
        };

        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.EMail_GetItem_Success, OnGetItemSuccess);
        };

        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.EMail_GetItem_Success, OnGetItemSuccess);
        };
    }

    private void OnGetItemSuccess()
    {
        panel.data.isGetItem = true;
        panel.RefreshData();
    }
}
