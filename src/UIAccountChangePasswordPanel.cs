/*
 * Form for resetting a password with a security question. The question text arrives as InitData's
 * argument and is copied into the label when the panel shows. The answer and password inputs are
 * exposed to the logic class, and the close and confirm callbacks set by that logic are attached
 * to the buttons.
 */
using UnityEngine;
using UIFramework;

public class UIAccountChangePasswordPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose, OnConfirm;

    /// <summary>
    /// Label that displays the security question text.
    /// </summary>
    UILabel Question;

    /// <summary>
    /// Inputs read and cleared by the logic class. InputAc holds the typed answer, and InputPsw and
    /// InputPsw2 hold the new password twice.
    /// </summary>
    internal UIInput InputAc, InputPsw, InputPsw2;

    /// <summary>
    /// Question text cached between InitData and OnShowPanel.
    /// </summary>
    string question;

    public UIAccountChangePasswordPanel()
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
        // Child paths must match the prefab hierarchy. A missing path leaves the field unset, and
        // the first use then fails.
        Question = GameObjectUtil.FindChildComponent<UILabel>(transform, "Center/Questions/Label");
        InputAc = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputAc");
        InputPsw = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputPsw");
        InputPsw2 = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputPsw2");
    }

    public override void InitData(object par)
    {
        // par must not be null, because ToString is called on it directly. The login logic passes
        // the question string from the server reply.
        question = par.ToString();
    }

    protected override void AddDelegate()
    {
        // Attaches whatever delegates the logic has stored by this point, so InitPanel on the
        // logic side must assign OnClose and OnConfirm first.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "btnClose")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OKBtn")).onClick = OnConfirm;

    }

    protected override void OnShowPanel()
    {
        // Writing the label here rather than in InitData keeps the data step independent of
        // element binding. InitData must still run before the panel is shown.
        Question.text = question;
    }
}
