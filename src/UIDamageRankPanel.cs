/*
 * Shows the damage ranking from the reply the data manager stored just before it asked for this
 * panel. It has a fixed row for the player, a fixed row for the last kill, and a scrolling grid of
 * all entries. The kill row and the grid each have a placeholder object that is shown when their
 * data is null or empty. The logic class registers no observers, so the view reflects the data as
 * it was when the panel was shown.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

public class UIDamageRankLogic : UIBaseLogic<UIDamageRankPanel>
{
	protected override void InitPanel()
	{
	}
}

public class UIDamageRankPanel : UIBasePanel
{

	private LoopGrid<DamageRankItem,UIWorldBossNetVo.DamageRankVo> mGrid;
	private GameObject itemPrefab;
    private GameObject hitNot;
    private GameObject killNot;
    /// <summary>
    /// Replaced in OnBindPanelElements by rows bound to the fixed prefab instances; until then
    /// these rows have no UI bound.
    /// </summary>
    private DamageRankItem myRank = new DamageRankItem();
    private DamageRankItem lastKill = new DamageRankItem();
	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent ;
		m_PanelProperty.panelType= UIPanelType.Secondary;
	}

	protected override void OnBindPanelElements()
	{
		mGrid = new LoopGrid<DamageRankItem,UIWorldBossNetVo.DamageRankVo>(GameObjectUtil.FindChildGO(transform, "HitRankPanel/Scroll View/Grid"), "UI_WorldBoss/PART_Rank", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "HitRankPanel/Scroll View"), null, null);
        mGrid.parentPanel = this;
		mGrid.SetGridMessage(105,111,1);

	    lastKill = new DamageRankItem(GameObjectUtil.FindChildGO(transform, "HitRankPanel/KillGrid/PART_Rank"));
        myRank = new DamageRankItem(GameObjectUtil.FindChildGO(transform, "HitRankPanel/MyRankGrid/PART_Rank"));
	    hitNot = GameObjectUtil.FindChildGO(transform, "BJ/HitNot");
	    killNot = GameObjectUtil.FindChildGO(transform, "BJ/KillNot");
    }

    protected override void OnShowPanel()
    {
        myRank.UpdataMyDamege(PureSingleton<UIWorldBossDataMgr>.instance.DamageRankVo.myRank,
            PureSingleton<UIWorldBossDataMgr>.instance.DamageRankVo.damage);
        // A null lastDamage hides the kill row and shows the killNot placeholder instead.
        if (PureSingleton<UIWorldBossDataMgr>.instance.DamageRankVo.lastDamage == null)
        {
            lastKill.go.gameObject.SetActive(false);
            killNot.SetActive(true);
        } else
        {
            lastKill.go.gameObject.SetActive(true);
            killNot.SetActive(false);
            lastKill.UpdateItem(PureSingleton<UIWorldBossDataMgr>.instance.DamageRankVo.lastDamage);
        }
        // A null or empty list shows the hitNot placeholder and skips the grid update.
        if (PureSingleton<UIWorldBossDataMgr>.instance.DamageRankVo.damageList == null ||
            PureSingleton<UIWorldBossDataMgr>.instance.DamageRankVo.damageList.Count == 0)
        {
            hitNot.SetActive(true);
        }
        else
        {
            hitNot.SetActive(false);
            UpdateList(PureSingleton<UIWorldBossDataMgr>.instance.DamageRankVo.damageList);
        }
           
    }


	public void UpdateList(List<UIWorldBossNetVo.DamageRankVo> rankSVo)
	{
		mGrid.ResetData(rankSVo,true);
	}

	protected override void OnHidePanel()
	{
		// The grid is disposed on every hide, and unused assets are released after the base hide
		// has run.
		if(mGrid!=null)	mGrid.Dispose();
		base.OnHidePanel();
		Resources.UnloadUnusedAssets();
	}
}
