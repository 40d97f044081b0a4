/*
 * Applies hostel rest events to cards. RestFinish takes the card off the building's card list and
 * clears its dead flag and rest time, CardResurr copies the server's rest time, and both post
 * Card_Rest.
 */
using System.Collections.Generic;
using LitJson;

public class UIHostelDatMgr : PureSingleton<UIHostelDatMgr>, IDispose
{
    
    public void RestFinish(long i)
    {
        // Removal comes before the lookup, so the id leaves the list even when no card matches and
        // no message is posted.
        UIMainCityDataMgr.instance.buildingData.cardList.Remove(i);
        CardVo vo = UICardDataMgr.instance.GetCardOnly(i);

        if (vo == null)
        {
            OutLog.Log("This Card Is Null {0}", i);
            return;
        }

        vo.isDead = false;
        
        vo.restTime = 0;

        MessageCenter.PostMessage(EMessage.Card_Rest);
    }
    public void CardResurr(battle.PushCardResurrSVo vo)
    {
        CardVo cardVo = UICardDataMgr.instance.GetCardOnly(vo.cardOnlyId);

        if (cardVo == null)
        {
            OutLog.Log("This Card Is Null {0}", vo.cardOnlyId);
            return;
        }

        cardVo.restTime = vo.restTime;


        MessageCenter.PostMessage(EMessage.Card_Rest);

    }
    public void Dispose()
    {
        
    }
}
