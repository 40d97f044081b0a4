/*
 * Shows a secondary rename panel for either the player or the selected card. It fills the input
 * with the current name, shows the allowed length range, and shows the diamond cost for that kind
 * of rename. InitData sets the rename kind, and OnShowPanel branches on it, so InitData has to run
 * first. The change button only calls the public OnChangePlayerName delegate, so the rename itself
 * is done by whoever assigns that delegate.
 */
using UnityEngine;
using UIFramework;
using static SettingInfo;

public class UIChangeNamePanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnChangePlayerName;

    public UIInput NameInput;

    public UIChangeNameType type;

    private UILabel infoLabel;
    private UILabel cost;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        NameInput = transform.Find("Input").GetComponent<UIInput>();
        infoLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJBJ/Label");
        cost = GameObjectUtil.FindChildComponent<UILabel>(transform, "CostDiamonds/Sprite/Label");
    }

    public override void InitData(object par)
    {
        // Unboxes the panel argument straight to the enum, so a null or non-enum argument throws
        // here.
        type = (UIChangeNameType)par;
    }

    protected override void OnShowPanel()
    {
        // Any other kind leaves the input and labels as they were last set.
        if (type == UIChangeNameType.Player)
        {
            NameInput.value = PlayerData.playerVo.name;
            infoLabel.text = Language.text("UI_SET_CnameTall", WorldRule.player_change_name_shortLength, WorldRule.player_change_name_longLength);
            cost.text = WorldRule.player_change_name.ToString();
        }
        else if(type == UIChangeNameType.Card)
        {
            // The card's name is itself a language key, so it goes through Language.text before it
            // fills the input.
            NameInput.value = Language.text(PureSingleton<UICardDataMgr>.instance.SelectedCard.name);
            infoLabel.text = Language.text("UI_SET_CnameTall", WorldRule.card_change_name_shortLength, WorldRule.card_change_name_longLength);
            cost.text = WorldRule.card_change_name_cost.ToString();
        }
    }

    protected override void AddDelegate()
    {
        // The delegate's value at this moment is stored in onClick, so a later reassignment of
        // OnChangePlayerName does not reach the button.
        MyEventListener.Get(transform.Find("ChangeBtn").gameObject).onClick = OnChangePlayerName;
    }
}
