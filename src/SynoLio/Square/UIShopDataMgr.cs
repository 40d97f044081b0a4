/*
 * Keeps shop state between network replies and views. OpenTreasure stores the next free open time
 * and the drawn cards, then opens the ChouKa view with the reward. GetShopInfo stores the shop
 * info, then opens the shop's item tab if isOpen was set, or otherwise posts a tab refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

namespace SynoLio.Square
{
    public class UIShopDataMgr : PureSingleton<UIShopDataMgr>, IDispose
    {
        internal List<RewardCardVo> cardvo;

        internal UIShopNetVo.GetShopInfoSVo shopInfo;

        /// <summary>
        /// One-shot flag: GetShopInfo clears it after opening the shop, so later info replies only
        /// refresh.
        /// </summary>
        internal bool isOpen = false;
        internal bool isFree = false;

        public UIShopDataMgr()
        {
            PureSingleton<DisposeDataMgr>.instance.Add(this);
        }

        internal void OpenTreasure(UIShopNetVo.OpenTreasureSVo vo)
        {
            PlayerData.playerVo.nextFreeOpenTime = vo.nextFreeOpenTime;
            cardvo = vo.rewardResultVo.cards;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ChouKa, vo.rewardResultVo);
            MessageCenter.PostMessage(EMessage.InspectShop);
        }
        
        internal void GetShopInfo(UIShopNetVo.GetShopInfoSVo vo)
        {
            //商店开启页签
            shopInfo = vo;
            if (isOpen)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Shop, UIShopNetVo.EUIShopType.Item);

                isOpen = false;
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Refresh_Shop_Tap);
            }
        }
        public void Dispose()
        {

        }
    }
}
