/*
 * Closes the job selection panel one frame after a transfer success message; the transfer panel
 * closes on the same message.
 */
using UnityEngine;

public class UICardSelectJobLogic : UIBaseLogic<UICardSelectJobPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Card_Transfer_Success, HideSelectJob);
        };

        panel.RemoveObserver = () =>
        {

            MessageCenter.RemoveMessage(EMessage.Card_Transfer_Success, HideSelectJob);

        };
    }

    void HideSelectJob()
    {
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, Hide);
    }
}
