using UIFramework;
using UnityEngine;

/// <summary>
/// One item of a list: the view object it is bound to and the data row it shows. LoopGrid makes
/// items with new(), binds each to an instance of its item view, then hands it its row.
/// </summary>
public abstract class GridPartItem<T>
{
    public GameObject go;
    /// <summary>
    /// The row's position in the list.
    /// </summary>
    public int index;
    /// <summary>
    /// The widget that gives the item its size; an item may point it at the part it shows.
    /// </summary>
    public UIWidget widget;
    public UIBasePanel parentPanel;
    public T data;

    public virtual void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        this.go = go;
        parentPanel = parent;
        widget = go.GetComponent<UIWidget>();
    }

    public virtual void UpdateItem(T itemData)
    {
    }

    /// <summary>
    /// Shows the item's row again.
    /// </summary>
    public virtual void RefreshItem()
    {
        UpdateItem(data);
    }
}
