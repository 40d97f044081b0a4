/*
 * Shows the about panel and replays its slide-in tween each time the panel opens.
 */
using UIFramework;
using UnityEngine;

public class UISettingAboutPanel : UIBasePanel
{
    TweenPosition about;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        about = GameObjectUtil.FindChildComponent<TweenPosition>(transform, "Panel/about");
    }

    protected override void OnShowPanel()
    {
        // The reset is needed so the tween starts again from its beginning rather than staying at
        // its end position.
        about.ResetToBeginning();
        about.PlayForward();
    }

}
