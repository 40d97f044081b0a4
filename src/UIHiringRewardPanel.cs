/*
 * Shows the items and time of a reward message passed in through InitData, which must run before
 * OnShowPanel reads them. OnShowPanel formats the time and calls UpdateList, which reuses item
 * cells kept in itemList between showings.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIHiringRewardPanel : UIBasePanel
{
	
	private UILabel time;
	private UIGrid itemGrid;
	private List<RewardItemVo> items;
	/// <summary>
	/// Cells are never removed; only indexes below items.Count hold the current reward.
	/// </summary>
	private List<UIBagItem> itemList = new List<UIBagItem>();
	private UIScrollView scrollView;
	private UIHireCorpsNetVo.GetMercenaryRewardSVo rewardVo;
	
	protected override void InitPanelProperty()
	{
		base.m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
		base.m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
	}

	protected override void OnBindPanelElements()
	{
		time = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Other/AdTime/TimeLabel");
		
		itemGrid = GameObjectUtil.FindChildComponent<UIGrid>(base.transform, "Reward/IfGetReward/Panel/Grid");
		
		scrollView = GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "Reward/IfGetReward/Panel");
		
		var confirm = GameObjectUtil.FindChildGO(base.transform, "Other/Confirm");
		MyEventListener.Get(confirm).onClick = delegate(GameObject g)
		{
			this.ClickConfirm();
		};
	}

	private void ClickConfirm()
	{
		Hide();
	}

	protected override void OnShowPanel()
	{
		items = rewardVo.reward.items;
		
		time.text = TimerUtils.ToTimeStringHM(rewardVo.time);
		
		UpdateList();
	}

	public override void InitData(object par)
	{
		rewardVo = par as UIHireCorpsNetVo.GetMercenaryRewardSVo;
	}

	public void CreateItem()
	{
		GameObject gameObject = itemGrid.gameObject;
		itemList.Add(BagItemUtil.GetBagItem(gameObject));
	}
	
	public void UpdateList()
	{
		// Starts at the existing cell count, so 3 cells and 5 items create two cells, while 5
		// cells and 3 items create none.
		for (int i = itemList.Count; i < items.Count; i++)
		{
			CreateItem();
		}
		
		for (int i = 0; i < items.Count; i++)
		{
			itemList[i].UpdateItem(items[i]);
		}

		// Hides the cells left over from an earlier, longer reward.
		for (int i = items.Count; i < itemList.Count; i++)
		{
			itemList[i].go.SetActive(false);
		}

		// Runs last so the grid lays out the cells after their count and visibility change.
		itemGrid.Reposition();
	}
}
