/*
 * Static helpers that check bag counts before spending and show a matching dialog when short, plus
 * the bag-slot purchase flow and a quality frame name builder.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UIBagUtil
{
	/// <summary>
	/// Returns false when the held amount is below num. With isTips set, gold, diamonds, honor or
	/// VIP experience, and team experience each show their own dialog; other types show none.
	/// </summary>
	public static bool CheckMoneyEnough(MoneyType type,int num, bool isTips = true)
	{
		if (UIBagDataMgr.instance.GetItemNum((int)type) < num)
		{
			if (isTips)
			{
                switch (type)
                {
                    case MoneyType.Gold:
		                UIDialog.Show("ui_Gold_NotEnough");
                        break;
                    case MoneyType.Diamonds:
                        UIDialog.ShowTwoBtn("ui_Diamonds_NotEnough", "ui_yes", "ui_no", () =>
                        {
                            // Confirming closes every second-level panel before opening the shop
                            // on its recharge tab.
                            List<UIBasePanel> panalList = UIManager.Instance.GetAllSecondPanel();
                            panalList.ForEach((a) =>
                            {
                                MessageCenter.PostMessage(EMessage.Hide_View, a.ID);
                            });

                            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Shop, UIShopNetVo.EUIShopType.Rechage);
                        });
                        break;
                    case MoneyType.Honor:
                    case MoneyType.VIPExp:
                        UIDialog.Show("ui_Honor_NotEnough");
                        break;
                    case MoneyType.TeamExp:
                        UIDialog.Show("ui_Exp_NotEnough");
                        break;
                    default:
                        break;
                
                }
			}

			return false;
		}
		return true;
	}

    public static bool CheckItemEnough(int itemID,int num)
    {
        // Shows the dialog whenever the count is short, with no option to stay silent, unlike
        // CheckMoneyEnough.
        bool flag = UIBagDataMgr.instance.GetItemNum(itemID) >= num;
        if (!flag)
        {
            UIDialog.Show("ui_Item_NotEnough");
        }
        return flag;
    }

    internal static void BuyCount()
    {
        // The price comes from the config entry for the next purchase; with 3 bought, entry 4 sets
        // the diamond cost shown in the confirm dialog.
        BuyCountCfg tmpCfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(UIBagDataMgr.instance.buyPackageCount + 1);
        // A shortfall shows the diamond dialog and skips the confirm; confirming sends the buy
        // request.
        if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, tmpCfg.buyPackage))
        {
            UIDialog.ShowTwoBtn(Language.text("ui_bag_buyPackCountTips", tmpCfg.buyPackage),
                 UIBagRequest.BuyCount, null);
        }
    }

    public static string GetQuality(EItemQuality quality)
    {
        // Appends the numeric enum value, so a quality whose value is 3 gives 物品底框-3.
        return "物品底框-" + (int)quality;
    }
}
