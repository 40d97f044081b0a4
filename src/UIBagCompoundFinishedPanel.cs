/*
 * Shows the outcome of an item compound in a secondary panel with an opaque background. InitData
 * stores the item id and a success flag, and OnShowPanel then fills the localized tip and draws
 * the item in a single bag-item slot.
 */
using UIFramework;

public class UIBagCompoundFinishedPanel : UIBasePanel
{
    private UILabel tips;
    private UIBagItem reward;

    internal int itemID;
    internal bool isSuccess;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        reward = new UIBagItem(GameObjectUtil.FindChildGO(transform, "Reward/Panel/Grid/PART_Item"));
        tips = GameObjectUtil.FindChildComponent<UILabel>(transform, "Reward/Label");
    }

    public override void InitData(object id, object success)
    {
        // Both arguments are unboxed without a type check, so the caller must pass a boxed int id
        // and a boxed bool success, in that order, or the casts throw InvalidCastException.
        this.isSuccess = (bool)success;
        this.itemID = (int)id;
    }

    protected override void OnShowPanel()
    {
        // The success flag only selects which language key is passed as the format argument of the
        // tip text.
        tips.text = Language.text("ui_compound_tips", isSuccess ? "ui_success" : "ui_fail");
        reward.UpdateItem(itemID, false);
    }
}
