/*
 * Reward preview panel with two scrolling lists: damage-threshold rewards drawn by DamageItem
 * rows, and rank-band rewards drawn by DamageRewardItem rows. Both lists are refilled from the
 * full config tables every time the panel is shown, with no server data or observers involved.
 */
using UIFramework;

public class UIDamageRewardLogic : UIBaseLogic<UIDamageRewardPanel>
{
	protected override void InitPanel()
	{
	}
}

public class UIDamageRewardPanel : UIBasePanel
{
	private LoopGrid<DamageItem, DamageCfg> damageList;
	private LoopGrid<DamageRewardItem, DamageRewardCfg> damageRankList;
	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent ;
		m_PanelProperty.panelType= UIPanelType.Secondary;
	}

	protected override void OnBindPanelElements()
	{
		damageList= new LoopGrid<DamageItem, DamageCfg>(GameObjectUtil.FindChildGO(transform, "HitRankPanel/Grid"), "UI_WorldBoss/PART_FightReward", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "HitRankPanel"), null, null);
		damageList.SetGridMessage(100,115,1);

		damageRankList=new LoopGrid<DamageRewardItem, DamageRewardCfg>(GameObjectUtil.FindChildGO(transform, "DamageRankPanel/Grid"), "UI_WorldBoss/PART_KillReward",GameObjectUtil.FindChildComponent<UIScrollView>(transform, "DamageRankPanel"), null, null);
		damageRankList.SetGridMessage(115,115,1);
	}

	protected override void OnShowPanel()
	{
		// Both lists receive every config row in the order GetAllCfg returns them.
		damageList.ResetData(BaseCfgHelper<DamageCfgHelper,DamageCfg>.instance.GetAllCfg(),true);
		damageRankList.ResetData(BaseCfgHelper<DamageRewardCfgHelper,DamageRewardCfg>.instance.GetAllCfg(),true);
	}


}
