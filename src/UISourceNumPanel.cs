/*
 * Fixed panel that spawns floating number items from a lazily loaded prefab. CreateSourceNum shows
 * an item at once when the delay is zero, or schedules UpdateItem through TimerManager. Hiding the
 * panel removes any pending UpdateItem timers.
 */
using UnityEngine;
using battle;

public class UISourceNumPanel : UIFramework.UIBasePanel
{
    private GameObject prefab;

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
        this.m_PanelProperty.panelType = UIFramework.UIPanelType.Fixed;
    }

    public void CreateSourceNum(HBattleActor actor, ItemData data, int count, int needDelay)
    {
        if (needDelay == 0)
        {
            UpdateItem(actor, data, count);
        }
        else
        {
            TimerManager.instance.DoOnce<HBattleActor, ItemData, int>(needDelay, UpdateItem, false, actor, data, count);
        }
        
    }

    private void UpdateItem(HBattleActor actor, ItemData data, int count)
    {
        UISourceNumItem item = CreateItem();
        // The gained amount is split over the group with integer division, so 10 over 3 actors
        // shows +3 each.
        item.SetActor(actor);
        //两个圈等于一个
        item.UpdateNum((MoneyType)data.item, data.num / count);
    }

    private UISourceNumItem CreateItem()
    {
        if (prefab == null)
        {
            // The prefab is loaded on first use and reused for every later item.
            prefab = AssetMgr.LoadUIPrefab("UI_Main/PART_SourceNum");
        }
        GameObject go = GameObjectUtil.AddChild(gameObject, prefab);
        return go.AddComponent<UISourceNumItem>();
    }

    protected override void OnHidePanel()
    {
        TimerManager.instance.RemoveHandler<HBattleActor, ItemData, int>(UpdateItem);
    }
}
