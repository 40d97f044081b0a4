/*
 * Drives one required-item slot. The constructor caches the slot's number label, quality sprite
 * and icon texture once. UpdateItem() with no arguments hides the slot, and UpdateItem(need) shows
 * it with the owned and needed counts, the quality frame and the icon, all looked up from the item
 * config and the bag data.
 */
using UIFramework;
using UnityEngine;

public class UIBagCrystalNeedItem
{
    internal GameObject go;

    private UILabel Num;
    private UISprite Quality;
    private UITexture ItemIcon;

    public UIBagCrystalNeedItem(GameObject go)
    {
        this.go = go;
        Num = GameObjectUtil.FindChildComponent<UILabel>(go, "NumLabel");
        Quality = GameObjectUtil.FindChildComponent<UISprite>(go, "Quality");
        ItemIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "ItemIcon");
    }

    public void UpdateItem()
    {
        go.SetActive(false);
    }

    public void UpdateItem(ItemData need)
    {
        go.SetActive(true);
        // need.item must have a config: cfg is dereferenced below without a null check.
        var cfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(need.item);
        var num = PureSingleton<UIBagDataMgr>.instance.GetItemNum(need.item);
        // The text comes from two numbers: the count the bag currently holds of need.item, and the
        // required need.num.
        Num.text = TextUtil.GetProgressText(num, need.num);
        Quality.spriteName = UIBagUtil.GetQuality(cfg.quality);
        ItemIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
    }
}
