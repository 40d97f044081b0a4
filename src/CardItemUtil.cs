/*
 * Builds card item views: GetCardItem loads the card prefab into a static cache on first use, adds
 * a copy of it under the given parent and wraps it in a UICardItem with the options object. The
 * one-argument overload passes options with both flags false and no callback.
 */
using UnityEngine;

public delegate void CardItemCallBack(UICardItem item);

public class CardItemNture
{
    public CardItemCallBack callBack;

    public bool isHaveSetIcon;   //是否有设置头像功能
    public bool isHaveState;      //是否有显示状态功能

    public CardItemNture(bool isHaveState = false, bool isHaveSetIcon = false, CardItemCallBack callBack = null)
    {
        this.callBack = callBack;
        this.isHaveSetIcon = false;
        this.isHaveState = isHaveState;
    }
}


public class CardItemUtil
{
    private static GameObject itemPrefab;
    public static UICardItem GetCardItem(GameObject parent, CardItemNture itemNture)
    {
        // Returns null without loading or creating anything when either argument is missing.
        if (parent == null || itemNture == null) return null;
        if (itemPrefab == null)
            itemPrefab = AssetMgr.LoadUIPrefab("UI_Card/PART_Card");

        GameObject item = GameObjectUtil.AddChild(parent, itemPrefab);
        return new UICardItem(item, itemNture);
    }

    public static UICardItem GetCardItem(GameObject parent)
    {
        return GetCardItem(parent, new CardItemNture(false, false, null));
    }
}
