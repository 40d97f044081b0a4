/*
 * Tracks the player's mercenary dispatch. Info and reward responses arrive through
 * UIHireCorpsReception and update mercenaryInfo and mercenaryReward. Time is registered as a
 * looping handler with interval 1000; it compares mercenaryReward.nextFinishTime with server time
 * and requests the reward once that time has passed. The reward response stops the loop, shows any
 * rewards, restarts the loop if another finish time follows, and resets the battle type of the
 * dispatched cards. While isOpenHireCorpsPanel is set, the next info response opens a panel
 * instead of starting the loop.
 */
using System.Collections.Generic;

public class UIHireCorpsDataMgr : PureSingleton<UIHireCorpsDataMgr>, IDispose
{
    /// <summary>
    /// Card ids that the set-out button in UIHireCorpsLogic sends with the dispatch request.
    /// </summary>
    public List<long> CurrentTeamTempIDs = new List<long>();

    public string FightForce;
    public string FightTeamNum;

    internal UIHireCorpsNetVo.GetMercenaryInfoSVo mercenaryInfo = new UIHireCorpsNetVo.GetMercenaryInfoSVo();
    internal UIHireCorpsNetVo.GetMercenaryRewardSVo mercenaryReward = new UIHireCorpsNetVo.GetMercenaryRewardSVo();
    
    internal bool isOpenHireCorpsPanel;

    public void GetMercenaryInfo(UIHireCorpsNetVo.GetMercenaryInfoSVo vo)
    {
        mercenaryInfo = vo;
        // Time reads only mercenaryReward.nextFinishTime, so the end time is copied there as well.
        mercenaryReward.nextFinishTime = vo.endTime;
        if (isOpenHireCorpsPanel)
        {
            isOpenHireCorpsPanel = false;
            // An endTime of 0 means nothing is dispatched, so the team setup view opens in
            // mercenary mode; any other value opens the running-dispatch view.
            if (vo.endTime == 0)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.SetTeam, GameType.BattleType.Mercenary);
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.HiringTheCorps);
            }
        }
        else
        {
            if (vo.endTime != 0)
                TimerBaseManager<TimerManager>.instance.DoLoop(1000, Time, true);
        }
    }


    public void GetMercenaryReward(UIHireCorpsNetVo.GetMercenaryRewardSVo vo)
    {
        // Stops the loop first; it is started again below only when the response gives a next
        // finish time.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(Time);
        mercenaryReward = vo;
        mercenaryInfo.endTime = vo.nextFinishTime;
        MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.HiringTheCorps);
        bool t = false;
        // The reward view opens only if some item has a positive num; for example, nums 0, 0, 5
        // open it and all zeros do not.
        for (int i = 0; i < vo.reward.items.Count; i++)
        {
            if (vo.reward.items[i].num > 0) t = true;
        }
        if (t)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.HiringReward, vo);
        }
        if (vo.nextFinishTime != 0)
        {
            TimerBaseManager<TimerManager>.instance.DoLoop(1000, Time, true);
        }
        // The cards from the last dispatch are released by setting their battle type back to NONE.
        if (mercenaryInfo.cardList != null)
            mercenaryInfo.cardList.ForEach(a => { PureSingleton<UICardDataMgr>.instance.GetCardOnly(a).battleType = GameType.BattleType.NONE; });
    }

    public void AutoContinuation(int type)
    {
        // Type 1 turns renewal off and any other value turns it on, matching the true-to-2,
        // false-to-1 mapping in UIHireCorpsRequest.AutoContinuation.
        if (type == 1)
        {
            mercenaryInfo.isRenew = false;
        }
        else
        {
            mercenaryInfo.isRenew = true;
        }
    }

    public void BattleMercenary(long endTime, List<long> idList)
    {
        for (int i = 0; i < idList.Count; i++)
        {
            // Every id is expected to be in AllCardList, since the Find result is used without a
            // check.
            PureSingleton<UICardDataMgr>.instance.AllCardList.Find(a => a.onlyId == idList[i]).battleType = GameType.BattleType.Mercenary;
        }
        MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.HireCorps);
        mercenaryReward.nextFinishTime = endTime;
        mercenaryInfo.endTime = endTime;
        // Copies the list so that later changes to the caller's list do not alter cardList.
        mercenaryInfo.cardList = new List<long>(idList);
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, Time, true);
    }

    void Time()
    {
        // For example, nextFinishTime 1000 and serviceTime 1005 give -5, so the handler is removed
        // and one reward request is sent; GetMercenaryReward restarts the loop if needed.
        long timeover = mercenaryReward.nextFinishTime - TimerManager.serviceTime;
        
        if (timeover <= 0)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(Time);
            UIHireCorpsRequest.GetMercenaryReward();
        }
    }

    public void Dispose()
    {

    }
}
