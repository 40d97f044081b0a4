/*
 * Drives one goods row in the shop grid from a server shopGoodsVo. UpdateItem looks up the ShopCfg
 * and shows its name, description, price and money icon. It fills the bag-item slot with the item,
 * the card or, when neither is set, a gold entry whose text comes from the Palace level. For goods
 * with a purchase limit, it shows the remaining purchases and greys the button at zero. The buy
 * button checks bag room, then the currency, and sends BuyItem only after the player confirms.
 */
using UnityEngine;
using UIFramework;

namespace SynoLio.Square
{
    public class UIShopItem : GridPartItem<UIShopNetVo.shopGoodsVo> ,IDispose
    {

        UILabel title;
        UILabel describe;
        private UILabel price;
        UISprite moneyIcon;

        UIBagItem bagItem = new UIBagItem();
        /// <summary>
        /// Set by UpdateItem only when a config is found; the click handler uses whatever value it
        /// holds.
        /// </summary>
        internal ShopCfg items;

        int bagNum;
        private UILabel Times;
        private GameObject BuyBtn;

        public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
        {
            base.OnBindItemElements(go,parent);
            title= go.transform.Find("GoodsName").GetComponent<UILabel>();
            describe = go.transform.Find("GoodsInfo").GetComponent<UILabel>();
            price = go.transform.Find("Num").GetComponent<UILabel>();
            moneyIcon = go.transform.Find("CostIcon").GetComponent<UISprite>();
            Times = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "GoodsBuyTimes");
            BuyBtn = GameObjectUtil.FindChildGO(go.transform, "BuyBtn");
            Transform goItem = GameObjectUtil.FindChildTF(go, "GoodsIcon");
            bagItem = new UIBagItem(GameObjectUtil.FindChildGO(goItem, "PART_Item"));
            //Button购买事件的监听
            MyEventListener.Get(GameObjectUtil.FindChild(go, "BuyBtn")).onClick = delegate (GameObject g)
            {
                bagNum = PureSingleton<UIBagDataMgr>.instance.GetRestNum();
                // Only goods with an item use bag room; gold goods skip this check.
                if (items.item != null && items._num > bagNum)//如果购买物品当前背包装不下
                {
                    UIDialog.ShowTwoBtn(Language.text("ui_buybag_tips"), delegate ()
                     {
                         UIBagUtil.BuyCount();
                     }, null);
                    return;
                }
                // The confirmation text depends on the currency, and each text gets the price and
                // name; the purchase request goes out only from the confirm callback.
                if (UIBagUtil.CheckMoneyEnough(items.moneyType, items.price, true))
                {
                    if (items.moneyType == MoneyType.Diamonds)
                    {
                        UIDialog.ShowTwoBtn(Language.text("ui_buyItem_tips_dimonds", items.price, items._name), delegate ()
                         {
                             UIShopRequest.BuyItem(items.id);
                         }, null);
                    }
                    if (items.moneyType == MoneyType.Gold)
                    {
                        UIDialog.ShowTwoBtn(Language.text("ui_buyItem_tips_gold", items.price, items._name), delegate ()
                        {
                            UIShopRequest.BuyItem(items.id);
                        }, null);
                    }
                    if (items.moneyType == MoneyType.Honor)
                    {
                        UIDialog.ShowTwoBtn(Language.text("ui_buyItem_tips_honor", items.price, items._name), delegate ()
                        {
                            UIShopRequest.BuyItem(items.id);
                        }, null);
                    }
                }
            };
        }
        
        public override void UpdateItem(UIShopNetVo.shopGoodsVo vo)
        {
            ShopCfg cfg = BaseCfgHelper<ShopCfgHelper, ShopCfg>.instance.GetCfg(vo.id);
            // Unknown ids are logged, and the row is left as it was.
            if (cfg == null)
            {
                OutLog.Log("ShopCfg Is Null,The Id Is" + vo.id);
                return;
            }
            items = cfg;
            title.text = cfg.name;
            describe.text = cfg.describe;
            price.text = cfg.price.ToString();
            moneyIcon.spriteName = UIIconUtil.GetMoneyIcon(cfg.moneyType);
            if (cfg.Item != null)
            {
                bagItem.UpdateItem(cfg.Item.item, false);
            }
            else if (cfg.Card != null)
            {
                bagItem.UpdateCard(cfg.Card.id);
            }
            
            // Gold goods: for _num 10 and a Palace canGetGold of 500, the description gets 5000;
            // other _num values keep the config description.
            if(cfg.Item == null && cfg.Card == null)
            {
                bagItem.UpdateItem(1, false);
                if (cfg._num == 1)
                {
                    describe.text = Language.text("ui_shop_buy_des_1",BaseCfgHelper<PalaceCfgHelper,PalaceCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace]).canGetGold);
                }
                else if(cfg._num == 10)
                {
                    describe.text = Language.text("ui_shop_buy_des_2", 10 * BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace]).canGetGold);
                }
            }

            // A buyNumber of 0 hides the counter and keeps the button in colour.
            if (cfg.buyNumber == 0)
            {
                Times.gameObject.SetActive(false);
                ColorUtil.Colour(BuyBtn);
            }
            else
            {
                Times.gameObject.SetActive(true);
                // Passes canBuyNum and buyNumber to the progress text; at 0 or below the button is
                // greyed.
                Times.text = TextUtil.GetProgressText(vo.canBuyNum, cfg.buyNumber);
                if (vo.canBuyNum <= 0)
                {
                    ColorUtil.Gray(BuyBtn,true);
                }
                else
                {
                    ColorUtil.Colour(BuyBtn);
                }
            }
        }

        public void Recharge()
        {
            // Reopens the shop on its recharge tab by hiding it and opening it again with that
            // type.
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Shop);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Shop, UIShopNetVo.EUIShopType.Rechage);
        }

        public void Dispose()
        {

        }
    }
}
