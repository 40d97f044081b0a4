/*
 * Lists the careers a card can transfer to. OnShowPanel takes the card whose id is in
 * UICardDataMgr.OnSelectCard and looks up the CardCfg for the card's career. It then asks
 * TransferCfgHelper for the TransferCfg list of that config's transferId and hands it to a
 * LoopGrid of UI_Card/PART_RoleTransfer items inside the MyHeroPanel scroll view.
 */
using UIFramework;
using UnityEngine;

public class UICardSelectJobPanel : UIBasePanel
{
    private LoopGrid<UICardJobItem, TransferCfg> itemList;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        itemList = new LoopGrid<UICardJobItem, TransferCfg>(GameObjectUtil.FindChildGO(transform, "MyHeroPanel/Grid"),
                "UI_Card/PART_RoleTransfer", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "MyHeroPanel"), null, null);
        itemList.SetGridMessage(110, 135, 1);
    }

    protected override void OnShowPanel()
    {
        var transferIds = BaseCfgHelper<TransferCfgHelper, TransferCfg>.instance.GetTransfer(BaseCfgHelper<CardCfgHelper, CardCfg>.instance.
            GetCfg(PureSingleton<UICardDataMgr>.instance.GetCardOnly(PureSingleton<UICardDataMgr>.instance.OnSelectCard).career).transferId);
        // OnSelectCard must hold a valid card id before the panel opens; UICardUpgradeView sets it
        // just before opening this panel.
        itemList.ResetData(transferIds, true);
    }
}
