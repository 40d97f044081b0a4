/*
 * Tabbed settings panel with a user view and a system view, switched by a UIGroup of toggle
 * buttons. InitData picks the starting tab, which defaults to user, and starts a server clock that
 * updates every second. OnSettChange hides both views and then shows the selected one. OnHidePanel
 * disposes the user view and stops the clock timer.
 */
using UIFramework;
using UnityEngine;
using System.Collections.Generic;

public class UISettingPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnQuit;

    UIGroup SettingGroup;
    internal UISettingUserView userView;
    UISettingSystemView systemView;

    UILabel SystemTimes;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        userView = new UISettingUserView(GameObjectUtil.FindChildGO(transform, "User"));
        systemView = new UISettingSystemView(GameObjectUtil.FindChildGO(transform, "System"));

        SystemTimes = GameObjectUtil.FindChildComponent<UILabel>(transform, "CurrentTime");

        List<GameObject> list = new List<GameObject>();
        Transform ToggleButton = transform.Find("ToggleButton");
        for(int i = 0; i < ToggleButton.childCount; i++)
        {
            // Buttons are looked up as Btn_0 to Btn_(childCount-1). Each index is later cast to
            // UISettingType, so the button order must follow that enum.
            list.Add(GameObjectUtil.FindChildGO(ToggleButton, "Btn_" + i));
        }
        SettingGroup = new UIGroup(list, OnSettChange, null);
    }
    public override void InitData(object panelData)
    {
        // A null argument opens the user tab.
        UISettingType type = panelData == null ? UISettingType.user : (UISettingType)panelData;
        // Removing the handler first stops a second InitData from running two clock loops.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);
        SettingGroup.Change((int)type);
        SetTime();
        TimerBaseManager<TimerManager>.instance.DoLoop(1 * 1000, SetTime);
    }
    void SetTime()
    {
        if (SystemTimes)
        {
            SystemTimes.text = Language.text("ui_setting_SystemTime", TimerUtils.GetServerTimeString());
        }
        else
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);
        }
    }
    void OnSettChange(int index)
    {
        // Both views are hidden first, so only the selected view is visible. An index outside the
        // enum leaves both hidden.
        UISettingType type = (UISettingType)index;
        userView.HideView();
        systemView.HideView();
        switch (type)
        {
            case UISettingType.user:
                userView.UpdateView();
                break;
            case UISettingType.system:
                systemView.UpdateView();
                break;
            default:
                break;
        }
    }

    protected override void AddDelegate()
    {
        // Only the user view has delegates to wire here; the system view attaches its own handlers
        // in its constructor.
        userView.AddDelegate();
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnQuit;
    }

    protected override void OnHidePanel()
    {
        if (userView != null)
            userView.Dispose();
        base.OnHidePanel();
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);
    }

    /// <summary>
    /// Only the user view receives the language change; the system view is not refreshed here.
    /// </summary>
    public void LanguageOnChange()
    {
        userView.LanguageOnChange();
    }
}
