/*
 * Shows one boss-damage reward tier. Binding caches the damage label and one UIBagItem for each
 * child under "Grid". UpdateItem then writes the damage threshold and fills those slots from the
 * row's items and cards.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class DamageItem : GridPartItem<DamageCfg> , IDispose
{
	internal DamageCfg data;
	public UILabel damageNum;
	private List<UIBagItem> RewardList = new List<UIBagItem>();
	public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
	{
		base.OnBindItemElements(go, parent);
		damageNum = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "HitNum/Num");
		Transform tran = GameObjectUtil.FindChildTF(go, "Grid");

		for(int i = 0; i < tran.childCount; i++)
		{
			// Children are found by the names PART_Item0, PART_Item1 and so on, so the prefab
			// needs a child with that name for every index below childCount.
			RewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(tran,"PART_Item"+i)));
		}
	}

	public override void UpdateItem (DamageCfg itemData)
	{
		data = itemData;
		damageNum.text = data.bossDamage.ToString();
		int bIndex = RewardList.Count;
        int itemNum =itemData.RewardItem == null ? 0 : itemData.RewardItem.Count;
        int cardNum = itemData.RewardCard == null ? 0 : itemData.RewardCard.Count;
        // Items take the first slots and cards follow. With 5 slots, 2 items and 1 card, slots 0
        // and 1 show items, slot 2 shows RewardCard[0], and slots 3 and 4 are hidden. Rewards
        // beyond the slot count are not shown.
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
