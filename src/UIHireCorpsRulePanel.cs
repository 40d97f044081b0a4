/*
 * Configures the rule panel as a secondary panel with a non-transparent background; it binds no
 * elements.
 */
using UnityEngine;
using UIFramework;

public class UIHireCorpsRulePanel : UIBasePanel {
    protected override void InitPanelProperty() {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
}
