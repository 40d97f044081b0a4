/*
 * Opens the GetItem panel by posting Open_View with an item list and, optionally, card IDs. The
 * reward overload maps each item to ItemData(itemId, num) and each card to its cardId.
 */
using UnityEngine;
using UIFramework;
using System.Collections.Generic;
using System.Linq;

public class UIGetItemMgr
{
	public static void OpenView(List<ItemData> datas)
	{
		MessageCenter.PostMessage (EMessage.Open_View, EPanelID.GetItem, datas);
	}

	public static void OpenView(List<ItemData> items, List<int> cards)
	{
		MessageCenter.PostMessage (EMessage.Open_View, EPanelID.GetItem, items , cards);
	}

    internal static void OpenView(RewardResultVo rewardResultVo)
    {
		OpenView(rewardResultVo.items.Select(a=> new ItemData(a.itemId,a.num)).ToList(), rewardResultVo.cards.Select(a=>a.cardId).ToList());
    }
}
