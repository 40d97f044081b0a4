/*
 * Panel for choosing or typing a security question and its answer. When elements are bound, it
 * wraps every child under QuickQues/Grid in a question item that writes back into this panel's
 * question input. Button clicks are forwarded to the delegates that the logic class assigns before
 * AddDelegate runs.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UIAccountQuestionPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose, OnQuestionSelect, OnConfirm;

    /// <summary>
    /// Container of the preset question list, shown and hidden as a whole.
    /// </summary>
    internal GameObject QuickQues;

    internal UIInput InputYouQu, InputYouAn;

    /// <summary>
    /// Keeps the item wrappers alive for the panel's lifetime. Each one holds its own click
    /// handler.
    /// </summary>
    List<UIAccountQuestionItem> QuestionList = new List<UIAccountQuestionItem>();

    public UIAccountQuestionPanel()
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
        QuickQues = GameObjectUtil.FindChildGO(transform, "QuickQues");
        InputYouQu = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputYouQu");
        InputYouAn = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputYouAn");

        // Children must be named Ques0 to Ques(n-1). For example, a grid with 3 children is looked
        // up as Ques0, Ques1 and Ques2.
        Transform parent = transform.Find("QuickQues/Grid");
        int childCount = parent.childCount;
        for (int i = 0; i < childCount; ++i)
        {
            QuestionList.Add(new UIAccountQuestionItem(GameObjectUtil.FindChildGO(parent, "Ques" + i), this));
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "btnClose")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OKBtn")).onClick = OnConfirm;
        // The QuitSelectQu button is wired to OnQuestionSelect, which the logic uses to toggle the
        // list.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "QuitSelectQu")).onClick = OnQuestionSelect;
    }

    /// <summary>
    /// Collapses the preset list without going through the toggle.
    /// </summary>
    public void HideQuick()
    {
        QuickQues.SetActive(false);
    }
}
