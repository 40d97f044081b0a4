/*
 * Panel shared by account registration and visitor binding. InitData casts its argument to the
 * panel type, which the logic reads later, and sets the title to match. The inputs are exposed for
 * the logic to read, and button clicks go to the delegates the logic assigns.
 */
using UnityEngine;
using UIFramework;
public class UICreateAccountPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnBind, OnClose;

    /// <summary>
    /// Mode set by InitData. The logic branches on it for both confirm and close.
    /// </summary>
    internal UIAccountCreatePanelType curType;

    UILabel Title;

    /// <summary>
    /// Account name, password and repeated password, read by the logic class.
    /// </summary>
    internal UIInput InputAc, InputPsw, InputPsw2;


    public UICreateAccountPanel()
            : base()
    {

    }

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/Label");
        InputAc = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputAc");
        InputPsw = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputPsw");
        InputPsw2 = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputPsw2");
    }

    protected override void AddDelegate()
    {
        // BindBtn is used in both modes. The logic decides whether it registers or binds.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BindBtn")).onClick = OnBind;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "btnClose")).onClick = OnClose;
    }

    public override void InitData(object par)
    {
        // par must be a boxed UIAccountCreatePanelType. A null or differently typed argument makes
        // the unboxing cast throw.
        curType = (UIAccountCreatePanelType)par;
        // Only the two known modes set a title. Any other value keeps whatever title text was
        // there before.
        switch (curType)
        {
            case UIAccountCreatePanelType.CreateAccount:
                this.Title.text = Language.text("ui_account_CreateTitle");
                break;
            case UIAccountCreatePanelType.Bind:
                this.Title.text = Language.text("ui_account_BindTitle");
                break;
        }
    }
}
