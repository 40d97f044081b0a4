using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The grid of cards resting at the hostel, shown over the main city (view UI_Main/RestGrid): a
/// card item for each card whose rest time has not run out.
/// </summary>
public class UIRestGrid : MonoBehaviour
{
    private Dictionary<long, UICardItem> items = new Dictionary<long, UICardItem>();

    /// <summary>
    /// Adds, refreshes or removes the card's item as the card rests or not.
    /// </summary>
    public void Change(CardVo vo)
    {
        UICardItem item;
        items.TryGetValue(vo.onlyId, out item);
        if (vo.restTime > TimerManager.serviceTime)
        {
            if (item == null)
            {
                item = CardItemUtil.GetCardItem(gameObject);
                items[vo.onlyId] = item;
            }
            item.UpdateItem(vo);
        }
        else if (item != null)
        {
            items.Remove(vo.onlyId);
            GameObjectUtil.Destroy(item.go);
        }
        UIGrid grid = GetComponent<UIGrid>();
        if (grid != null)
            grid.repositionNow = true;
    }
}
