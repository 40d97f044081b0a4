/*
 * Shows one rank-band reward row. The band label is built from the row's num and id, and the
 * reward slots are filled with items first, then cards, with leftover slots hidden, the same
 * layout DamageItem uses.
 */
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class DamageRewardItem : GridPartItem<DamageRewardCfg>, IDispose
{
	private DamageRewardCfg data;
	private UILabel rankNum;
	private List<UIBagItem> RewardList = new List<UIBagItem>();

	public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
	{
		base.OnBindItemElements(go, parent);
		rankNum = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "RankNumber");

		Transform tran = GameObjectUtil.FindChildTF(go, "Grid");
		for (int i = 0; i < tran.childCount; i++)
		{
			RewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(tran, "PART_Item" + i)));
		}
	}

	public override void UpdateItem (DamageRewardCfg itemData)
	{
		data = itemData;
		// When num equals id the label is just that number, so 3 and 3 gives "3". Otherwise num
		// and id, in that order, are passed to the localized "ui_rank" format, for example 4 and
		// 10.
		if (itemData.id == itemData.num)
		{
		    rankNum.text = itemData.id.ToString();
		}
		else
		{
		    rankNum.text = Language.text("ui_rank", itemData.num, itemData.id);
		}
		int bIndex = RewardList.Count;
	    int itemNum = itemData.RewardItem == null ? 0 : itemData.RewardItem.Count;
        int cardNum = itemData.RewardCard == null ? 0 : itemData.RewardCard.Count;
        // Slot i shows RewardItem[i] while i is below the item count, then RewardCard[i - itemNum]
        // up to items plus cards. A row with 1 item and 2 cards in 4 slots hides only slot 3.
        for (var i = 0; i < bIndex; i++)
		{
		    if (i < itemNum)
		    {
		        RewardList[i].UpdateItem(itemData.RewardItem[i]);
		    }
		    else if (i < itemNum + cardNum)
		    {
                RewardList[i].UpdateCard(itemData.RewardCard[i-itemNum]);
            }
		    else
		    {
                RewardList[i].go.SetActive(false);
            }
				
		}
	}

	public void Dispose()
	{
	}
}
