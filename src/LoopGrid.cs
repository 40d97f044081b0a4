using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// A list view under a grid node: one TItem per data row, each bound to an instance of the item
/// view, laid out in lines of cells inside a scroll view. Items are kept and reused when the data
/// is reset.
/// </summary>
public class LoopGrid<TItem, TData> where TItem : GridPartItem<TData>, new()
{
    public UIBasePanel parentPanel;
    /// <summary>
    /// The items of the current rows, in row order.
    /// </summary>
    public List<TItem> itemList = new List<TItem>();

    private GameObject grid;
    private string itemPath;
    private GameObject itemPrefab;
    private UIScrollView scrollView;
    private object[] initArgs;
    private float cellHeight = 100;
    private float cellWidth = 100;
    private int perLine = 1;

    public LoopGrid(GameObject grid, string itemPath, UIScrollView scrollView, UIBasePanel parentPanel = null, object[] initArgs = null)
    {
        this.grid = grid;
        this.itemPath = itemPath;
        this.scrollView = scrollView;
        this.parentPanel = parentPanel;
        this.initArgs = initArgs;
    }

    /// <summary>
    /// Arguments handed to each new item's OnBindItemElements.
    /// </summary>
    public void SetInitArgs(params object[] args)
    {
        initArgs = args;
    }

    /// <summary>
    /// Cell height and width, and the number of cells in a line (across the scroll direction).
    /// </summary>
    public void SetGridMessage(float cellHeight, float cellWidth, int perLine)
    {
        this.cellHeight = cellHeight;
        this.cellWidth = cellWidth;
        this.perLine = Mathf.Max(1, perLine);
    }

    /// <summary>
    /// Shows datas, one item per row (null clears the list). reposition scrolls back to the start.
    /// </summary>
    public void ResetData(List<TData> datas, bool reposition = true)
    {
        int count = datas == null ? 0 : datas.Count;
        // Items past the new row count go.
        for (int i = itemList.Count - 1; i >= count; i--)
        {
            DisposeItem(itemList[i]);
            itemList.RemoveAt(i);
        }
        for (int i = 0; i < count; i++)
        {
            if (i == itemList.Count)
            {
                TItem newItem = CreateItem();
                if (newItem == null)
                    break;
                itemList.Add(newItem);
            }
            TItem item = itemList[i];
            item.index = i;
            item.data = datas[i];
            item.go.SetActive(true);
            Place(item.go.transform, i);
            item.UpdateItem(datas[i]);
        }
        if (reposition && scrollView != null)
            scrollView.ResetPositionToTop();
    }

    public void RefreshAll()
    {
        itemList.ForEach(item => item.RefreshItem());
    }

    public void ForeachItem(Action<TItem> action)
    {
        itemList.ForEach(action);
    }

    /// <summary>
    /// Scrolls so that the line of the row at index comes to the start of the view.
    /// </summary>
    public void GotoIndex(int index)
    {
        if (scrollView == null || itemList.Count == 0)
            return;
        bool horizontal = IsHorizontal();
        float cell = horizontal ? cellWidth : cellHeight;
        Vector4 clip = scrollView.panel.finalClipRegion;
        float range = (itemList.Count + perLine - 1) / perLine * cell - (horizontal ? clip.z : clip.w);
        float amount = range > 0 ? Mathf.Clamp01(index / perLine * cell / range) : 0;
        scrollView.SetDragAmount(horizontal ? amount : 0, horizontal ? 0 : amount, false);
    }

    /// <summary>
    /// Destroys every item; a later ResetData makes new ones.
    /// </summary>
    public void Dispose()
    {
        itemList.ForEach(DisposeItem);
        itemList.Clear();
    }

    private TItem CreateItem()
    {
        if (itemPrefab == null)
            itemPrefab = AssetMgr.LoadUIPrefab(itemPath);
        if (itemPrefab == null || grid == null)
            return null;
        TItem item = new TItem();
        item.OnBindItemElements(GameObjectUtil.AddChild(grid, itemPrefab), parentPanel, initArgs);
        return item;
    }

    private void DisposeItem(TItem item)
    {
        IDispose dispose = item as IDispose;
        if (dispose != null)
            dispose.Dispose();
        GameObjectUtil.Destroy(item.go);
    }

    private bool IsHorizontal()
    {
        return scrollView != null && scrollView.canMoveHorizontally && !scrollView.canMoveVertically;
    }

    /// <summary>
    /// Lines run down a vertical list and across a horizontal one.
    /// </summary>
    private void Place(Transform tf, int i)
    {
        int line = i / perLine, cell = i % perLine;
        if (IsHorizontal())
            tf.localPosition = new Vector3(line * cellWidth, -cell * cellHeight, 0);
        else
            tf.localPosition = new Vector3(cell * cellWidth, -line * cellHeight, 0);
    }
}
