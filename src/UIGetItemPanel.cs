/*
 * Shows a popup listing granted items followed by cards in one grid, reusing bag-item slots across
 * showings. InitData stores the lists; OnShowPanel calls UpdateList, which grows the slot pool,
 * fills items then cards, hides leftover slots, repositions the grid and replays a scale tween.
 */
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// 开出道具
/// </summary>
public class UIGetItemPanel : UIBasePanel
{
    private UIGrid itemGrid;
    /// <summary>
    /// Slot pool that only grows; surplus slots are hidden rather than destroyed.
    /// </summary>
    private List<UIBagItem> itemList = new List<UIBagItem>();

    private List<ItemData> items;
    private List<int> cards;

    private TweenScale tween;
    private UIScrollView scrollView;

    public UIGetItemPanel()
    {
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        itemGrid = GameObjectUtil.FindChildGO(transform, "GTI/Reward/Panel/Grid").GetComponent<UIGrid>();
        tween = GameObjectUtil.FindChildComponent<TweenScale>(transform, "GTI");
        scrollView = GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Reward/Panel");
    }

    public override void InitData(object par)
    {
        items = par as List<ItemData>;
        // Cleared so cards from an earlier two-argument call do not show again.
        cards = null;
    }

    public override void InitData(object par, object par2)
    {
        items = par as List<ItemData>;
        cards = par2 as List<int>;
    }

    protected override void OnShowPanel()
    {
        UpdateList();
    }

    public void CreateItem()
    {
        itemList.Add(BagItemUtil.GetBagItem(itemGrid.gameObject));
    }


    public void UpdateList()
    {
        ScrollViewUtil.ResetPositionToLeft(scrollView);

        // A null list counts as zero; for example, 3 items and 2 cards need 5 slots, with the
        // cards in slots 3 and 4.
        int itemCnt = items == null ? 0 : items.Count;
        int cardCnt = cards == null ? 0 : cards.Count;
        int totalCnt = itemCnt + cardCnt;

        for (int i = itemList.Count; i < totalCnt; ++i)
        {
            CreateItem();
        }

        if (items != null)
        {
            for (int i = 0; i < itemCnt; ++i)
            {
                itemList[i].UpdateItem(items[i]);
            }
        }
        if (cards != null)
        {
            for (int i = 0; i < cardCnt; ++i)
            {
                itemList[i + itemCnt].UpdateCard(cards[i]);
            }
        }

        // Slots past totalCnt are left from an earlier, larger showing.
        for (int i = totalCnt; i < itemList.Count; ++i)
        {
            itemList[i].go.SetActive(false);
        }
        itemGrid.Reposition();
        // Resetting first lets the pop-in play again on every update.
        tween.ResetToBeginning();
        tween.PlayForward();
    }

}
