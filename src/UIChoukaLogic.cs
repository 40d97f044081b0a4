/*
 * Supplies the draw panel's GetCard callback, which decides when the draw view is finished. A
 * single draw ends when currentIndex reaches 1, and a ten-card draw ends at 10. If the shop still
 * has queued card data, the next batch is then requested.
 */
using UIFramework;
using UnityEngine;
using SynoLio.Square;

public class UIChoukaLogic : UIBaseLogic<UIChoukaPanel>
{
    protected override void InitPanel()
    {
        panel.GetCard = (go) =>
        {
            // A single draw is recognised when either the item count or the card count is 1.
            if (panel.itemCount == 1 || panel.cardCount == 1)
            {
                if (panel.currentIndex == 1)
                {
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChouKa);
                    MessageCenter.PostMessage(EMessage.Shop_Free_Time_Change);
                    if (PureSingleton<UIShopDataMgr>.instance.cardvo.Count != 0)
                    {
                        PureSingleton<UIGetCardDatMgr>.instance.GetNext();
                    }
                    return;
                }
            }
            if (panel.currentIndex == 10)
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChouKa);
                if (PureSingleton<UIShopDataMgr>.instance.cardvo.Count != 0)
                {
                    PureSingleton<UIGetCardDatMgr>.instance.GetNext();
                    // The index is reset only when another batch follows, so the next batch counts
                    // from 0 again.
                    panel.currentIndex = 0;
                }
            }
        };
    }
}
