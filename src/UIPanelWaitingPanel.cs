/*
 * Panel class for the transition spinner, set up as a Waiting-type panel with the
 * TransparentBg_NotEvent background mode.
 */
using UnityEngine;
using UIFramework;

public class UIPanelWaitingPanel : UIBasePanel
{

    // Invoke automatically after  created  
    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.panelType = UIFramework.UIPanelType.Waiting;
        this.m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
    }
}
