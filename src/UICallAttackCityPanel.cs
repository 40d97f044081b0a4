/*
 * Secondary panel that checks whether the player holds the call-attack item and routes its attack
 * button to a handler supplied from outside. InitData stores the country, city index and city id
 * for that handler to use. Each show re-reads the bag count, displays it against a need of one,
 * and greys the button when none is held.
 */
using UnityEngine;
using UIFramework;

public class UICallAttackCityPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnCallAttack;

    UILabel num;
    UITexture icon;
    GameObject attackBtn;

    public int countryId;
    public int index;
    public int cityId;
    public UICallAttackCityPanel()
    { }
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        num = GameObjectUtil.FindChildComponent<UILabel>(transform, "NeedItem/ItemQu/ItemNum");
        icon = GameObjectUtil.FindChildComponent<UITexture>(transform, "NeedItem/ItemQu/Texture");
        attackBtn = GameObjectUtil.FindChildGO(transform, "AttackBtn");
    }

    protected override void OnShowPanel()
    {
        int number = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.country_call_attack_item_id);
        num.text = TextUtil.GetProgressText(number, 1, number <= 0);
        icon.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(WorldRule.country_call_attack_item_id).icon);
        if (number <= 0)
        {
            ColorUtil.Gray(attackBtn, true);
        }
        else
        {
            ColorUtil.Colour(attackBtn);
        }
    }

    public override void InitData(object par, object par2, object par3)
    {
        // par, par2 and par3 must be boxed ints, because any other type throws
        // InvalidCastException at these casts.
        countryId = (int)par;
        index = (int)par2;
        cityId = (int)par3;
    }

    protected override void AddDelegate()
    {
        // This copies whatever delegate OnCallAttack holds right now, so it must be assigned
        // before this runs; reassigning it later does not reach the button.
        MyEventListener.Get(attackBtn).onClick = OnCallAttack;
    }
}
