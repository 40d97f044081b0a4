/*
 * Runs the transfer panel. After confirmation it sends a transfer request for the card selected in
 * UICardDataMgr with the panel's chosen transfer id. A transfer success message then closes the
 * panel one frame later.
 */
using UnityEngine;

public class UICardTransferLogic : UIBaseLogic<UICardTransferPanel>
{
    protected override void InitPanel()
    {
        panel.OnTransfer = (GameObject g) =>
        {
            UIDialog.ShowTwoBtn("ui_card_transferTips", () =>
            {
                // The card id comes from the data manager's OnSelectCard, not from the panel.
                UICardRequest.Transfer(PureSingleton<UICardDataMgr>.instance.OnSelectCard, panel.transfer.id);
            });
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Card_Transfer_Success, HideTransfer);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Card_Transfer_Success, HideTransfer);
        };

    }

    void HideTransfer()
    {
        //转职选择职业界面会跳回选择职业界面，需要等一帧后隐藏
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, Hide);
    }

}
