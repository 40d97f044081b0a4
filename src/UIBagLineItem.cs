/*
 * Renders one row of the looping bag grid. BagLineData holds up to five item entries.
 * UIBagLineItem binds the fixed cells PART_Item0 to PART_Item4 with the options from initArgs and
 * fills them per row. A row with no data shows the lock cell instead. The row's widget switches
 * between the lock cell and the first item cell.
 */
using System.Collections.Generic;
using UIFramework;

public class BagLineData
{
    public List<UIBagItemData> datas = new List<UIBagItemData>();

    public BagLineData() { }

    public BagLineData(List<UIBagItemData> datas)
    {
        this.datas = datas;
    }
}

public class UIBagLineItem : GridPartItem<BagLineData>, IDispose
{
    private List<UIBagItem> allItem = new List<UIBagItem>();

    private UISprite LineSprite;
    private UnityEngine.GameObject LockItem;

    public override void OnBindItemElements(UnityEngine.GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent, initArgs);

        // Always creates five cells. initArgs[0] must exist, or the index throws.
        for (int i = 0; i < 5; i++)
        {
            allItem.Add(new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item" + i), initArgs[0] as BagItemNture));
        }
        LineSprite = go.GetComponent<UISprite>();
        LockItem = GameObjectUtil.FindChild(go,"LockItem");

        MyEventListener.Get(LockItem).onClick = delegate(UnityEngine.GameObject g)
        {
            // Clicking the lock cell calls UIBagUtil.BuyCount.
            UIBagUtil.BuyCount();
        };
    }

    public override void UpdateItem(BagLineData itemData)
    {
        // The background sprite shows only on even rows.
        LineSprite.enabled = index % 2 == 0;
        if(itemData == null)
        {
            allItem.ForEach(a => a.go.SetActive(false));

            this.LockItem.SetActive(true);
            this.widget = LockItem.GetComponent<UIWidget>();
        }
        else
        {
            LockItem.SetActive(false);
            int max = this.allItem.Count;
            int count = itemData.datas.Count;
            for (int i = 0; i < max; i++)
            {
                // The global index is row × goods_Line_Length + column, which UIBagItem compares
                // with UIBagDataMgr.OnSelectIndex. For example, with a length of 5, row 2 column 3
                // gives 13.
                allItem[i].index = this.index * WorldRule.goods_Line_Length + i;
                // Entries past the five cells are ignored. Cells past the entry count become empty
                // frames.
                if (i >= count)
                {
                    allItem[i].UpdateItem();
                }
                else
                {
                    allItem[i].UpdateItem(itemData.datas[i]);
                }
            }

            this.widget = allItem[0].go.GetComponent<UIWidget>();
        }
    }

    public void RefreshItemNum(int id)
    {
        // Only the first cell with a matching config id is refreshed.
        var item = allItem.Find(a => a.itemCfg != null && a.itemCfg.id == id);
        if(item != null)
        {
            item.RefreshNum();
        }
    }

    public void Dispose()
    {

    }

    internal void ClearSelect()
    {
        allItem.ForEach(a => a.SetSelected(false));
    }
}
