/*
 * Fills a reward grid with item slots followed by card slots. Each UpdateView overload takes items
 * and cards from its source, CheckCount computes the totals, and CheckItems reuses the existing
 * slots and hides the extras. CheckItems then starts a per-frame CreateItem loop that adds one new
 * slot per tick until there are enough. Slots persist across calls, so a later update with fewer
 * rewards hides slots instead of destroying them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWinView
{
    protected GameObject go;
    protected UIGrid grid;

    List<ItemData> items;

    List<int> cards;

    int itemCount;

    int cardCount;

    int allCount;

    protected List<UIBagItem> BagItems = new List<UIBagItem>();

    public UIWinView(GameObject go)
    {
        this.go = go;
        grid = GameObjectUtil.FindChildComponent<UIGrid>(go, "IfGetReward/Panel/Grid");
    }

    public void UpdateView(int taskID, int missionType)
    {
        ShowView();

        // Mission types other than 0 and 1 keep the previous items and cards.
        if (missionType == 0)
        {
            MonsterTaskCfg cfg = BaseCfgHelper<MonsterTaskCfgHelper, MonsterTaskCfg>.instance.GetCfg(taskID);
            items = cfg.RewardItem;
            cards = cfg.RewardCard;
        }
        else if (missionType == 1)
        {
            CaveTaskCfg cfg = BaseCfgHelper<CaveTaskCfgHelper, CaveTaskCfg>.instance.GetCfg(taskID);
            items = cfg.RewardItem;
            cards = cfg.RewardCard;
        }
        CheckCount();
        CheckItems();
    }

    void CheckCount()
    {
        // Null lists count as zero, and with no rewards at all the grid is hidden.
        itemCount = (items == null) ? 0 : items.Count;
        cardCount = (cards == null) ? 0 : cards.Count;
        allCount = itemCount + cardCount;
        grid.gameObject.SetActive(allCount > 0);
    }

    void CheckItems()
    {
        // With 2 items, 1 card and 5 existing slots, slots 0 and 1 get items, slot 2 gets
        // cards[0], and slots 3 and 4 are hidden.
        for (int i = 0; i < BagItems.Count; i++)
        {
            if (i < itemCount)
            {
                BagItems[i].UpdateItem(items[i]);
            }
            else if (i < allCount)
            {
                BagItems[i].UpdateCard(cards[i - itemCount]);
            }
            else
            {
                BagItems[i].go.SetActive(false);
            }
        }
        // Missing slots are added one per frame tick by CreateItem.
        TimerManager.instance.DoFrameLoop(1, new Handler(CreateItem));
    }


    void CreateItem()
    {
        // Once enough slots exist, the loop removes its own handler. For example, 3 rewards and 1
        // existing slot add slots 1 and 2 on two ticks, and the loop stops on the third.
        if (BagItems.Count >= allCount)
        {
            TimerManager.instance.RemoveHandler(new Handler(CreateItem));
            return;
        }
        BagItems.Add(BagItemUtil.GetBagItem(grid.gameObject));
        int i = BagItems.Count - 1;
        if (i < itemCount)
        {
            BagItems[i].UpdateItem(items[i]);
        }
        else if (i < allCount)
        {
            BagItems[i].UpdateCard(cards[i - itemCount]);
        }
        else
        {
            BagItems[i].go.SetActive(false);
        }
        // Asks the grid to lay out its children again after each new slot.
        grid.repositionNow = true;

    }

    public void ShowView()
    {
        go.SetActive(true);
    }

    public void HideView()
    {
        go.SetActive(false);
    }

    #region Peck!!!

    internal virtual void UpdateView(battle.PKBattleNetVo.PushBattleResult result)
    {
        ShowView();

        items = result.Items;
        // PK results carry items only, so the card list is cleared.
        cards = null;

        CheckCount();
        CheckItems();
    }

    internal virtual void UpdateView(UIWorldBossNetVo.BossBattleEndSVo battleEnd)
    {
        ShowView();

        // Boss rewards are converted from item id and count pairs and from card entries into the
        // shared item and card-id lists.
        items = battleEnd.reward.items.Select(a => new ItemData(a.itemId, a.num)).ToList();
        cards = battleEnd.reward.cards.Select(a => a.cardId).ToList();

        CheckCount();
        CheckItems();
    }

    internal virtual void UpdateView(battle.CountryBattleNetVo.PushBattleResult result)
    {
        ShowView();
        // Without a resultVo both lists are cleared, so the grid is hidden.
        if (result.resultVo != null)
        {
            items = result.resultVo.items.Select(a => new ItemData(a.itemId, a.num)).ToList();
            cards = result.resultVo.cards.Select(a => a.cardId).ToList();
        }
        else
        {
            items = null;
            cards = null;
        }

        CheckCount();
        CheckItems();
    }
    #endregion
}
