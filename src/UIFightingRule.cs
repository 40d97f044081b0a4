/*
 * Declares the rule screen as a secondary panel with the NotTransparentBg_NotEvent background; its
 * logic class registers no observers.
 */
using UIFramework;

public class UIFightingRuleLogic : UIBaseLogic<UIFightingRulePanel>
{
    protected override void InitPanel()
    {

    }

   
}

public class UIFightingRulePanel : UIBasePanel
{
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
}
