/*
 * Sends shop requests: each method shows the waiting box and sends one SHOP command, and
 * UIShopReception closes the box when the reply arrives. OpenTreasure and BuyItem send a body with
 * the box type or goods id. The info and refresh requests send no body.
 */
using UnityEngine;

namespace SynoLio.Square
{
    public class UIShopRequest
    {
        public static void OpenTreasure(int type)//抽卡
        {
            UIWaiting.Show();
            UIShopNetVo.OpenTreasureCVo cvo = new UIShopNetVo.OpenTreasureCVo();
            cvo.tresureType = type;
            GameSocket.SendMessage(ENetModule.SHOP, (int)EShopCmd.OPEN_TREASURE, cvo);
        }

        public static void BuyItem(int id)
        {
            UIWaiting.Show();
            UIShopNetVo.BuyItemCVo cvo = new UIShopNetVo.BuyItemCVo();
            cvo.shopId = id;
            GameSocket.SendMessage(ENetModule.SHOP, (int)EShopCmd.BUG_ITEM, cvo, true);
        }

        public static void GetShopInfo()
        {
            UIWaiting.Show();
            GameSocket.SendMessage(ENetModule.SHOP, (int)EShopCmd.GET_SHOP_INFO);
        }

        public static void RefreshShop()
        {
            UIWaiting.Show();
            GameSocket.SendMessage(ENetModule.SHOP, (int)EShopCmd.REFRESH_SHOP);
        }
    }
}
