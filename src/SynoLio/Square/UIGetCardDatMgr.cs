/*
 * Holds cards waiting to be shown one at a time in arrival order. Each GetNext opens the GetCard
 * view with the oldest card, or hides that view once the queue is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

namespace SynoLio.Square
{
    public class UIGetCardDatMgr : PureSingleton<UIGetCardDatMgr>, IDispose
    {
        Queue<CardVo> waitShowList = new Queue<CardVo>();

        public void EnQueue(CardVo card)
        {
            waitShowList.Enqueue(card);
        }

        public void GetNext()
        {
            if (waitShowList.Count > 0)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.GetCard, waitShowList.Dequeue());
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.GetCard);
            }
        }
        
        public void Dispose()
        {

        }
    }
}
