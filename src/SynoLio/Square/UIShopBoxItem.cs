/*
 * Drives one treasure-box row in the shop grid. UpdateItem fills the icon, title, tips and diamond
 * cost from a TreasureTypeCfg, then picks a free or paid state from the player's next free open
 * time. While a free box is still waiting, Time redraws a countdown every second and unregisters
 * itself when the wait is over; Dispose also unregisters it. The buy button first checks bag room
 * against the box's draw count, then opens the box for free or pays with diamonds. The choice is
 * recorded in UIShopDataMgr.isFree for the reply handler.
 */
using UnityEngine;
using UIFramework;

namespace SynoLio.Square
{
    public class UIShopBoxItem : GridPartItem<TreasureTypeCfg>, IDispose
    {
        
        UITexture goodsIcon;
        
        UILabel goodsName;
        UILabel describe;
        UILabel price;
        UISprite moneyIcon;
        UILabel timeLabel;
        UILabel BuyState;

        /// <summary>
        /// Config of the box last shown; the buy handler reads it, so UpdateItem must run before a
        /// click.
        /// </summary>
        internal TreasureTypeCfg items;

        int bagNum;

        public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
        {
            base.OnBindItemElements(go,parent);
            goodsIcon = go.transform.Find("GoodsIcon/Texture").GetComponent<UITexture>(); ;
            goodsName = go.transform.Find("GoodsName").GetComponent<UILabel>();
            describe = go.transform.Find("GoodsInfo").GetComponent<UILabel>();
            price = go.transform.Find("CostIcon/Num").GetComponent<UILabel>();
            moneyIcon = go.transform.Find("CostIcon").GetComponent<UISprite>();
            timeLabel = go.transform.Find("Label").GetComponent<UILabel>();
            BuyState = go.transform.Find("BuyBtn/Label").GetComponent<UILabel>();
            //Button购买事件的监听
            MyEventListener.Get(GameObjectUtil.FindChild(go,"BuyBtn")).onClick = delegate(GameObject g)
            {
                // Bag room is checked first: a box drawing 10 entries with 8 free slots gets the
                // bag-expansion dialog, and nothing is sent.
                bagNum = PureSingleton<UIBagDataMgr>.instance.GetRestNum();
                if (items.drawNum > bagNum)//如果购买物品当前背包装不下
                {
 
                    UIDialog.ShowTwoBtn(Language.text("ui_buybag_tips"), delegate()
                    {
                        UIBagUtil.BuyCount();
                    }, null);
                    return;
                }
                //如果免费时间已到  免费开启
                if (items.CanFree && PlayerData.playerVo.nextFreeOpenTime - TimerManager.serviceTime <= 0)
                {
                    // Reached when the box allows free opens and the free time is not in the
                    // future; isFree tells the reply handler not to record a purchase.
                    UIShopRequest.OpenTreasure(items.type);
                    PureSingleton<UIShopDataMgr>.instance.isFree = true;

                }
                else
                {
                    // A paid open is requested only when the diamond check passes.
                    if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, items.costDiamonds, true))
                    {
                        UIShopRequest.OpenTreasure(items.type);
                        PureSingleton<UIShopDataMgr>.instance.isFree = false;
                    }
                }

            };
        }

        public void Time()
        {
            // Milliseconds left; for example, 90500 is passed on as 90 seconds.
            long l = PlayerData.playerVo.nextFreeOpenTime - TimerManager.serviceTime;

            if (l > 0)
            {
                timeLabel.text = TimerUtils.toTimeString(l / 1000) + Language.text("UI_Free_Time");
            }
            else
            {
                // The countdown stops here, and the label keeps its last text until UpdateItem
                // runs again.
                TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(Time));
            }
        }
        
        public override void UpdateItem(TreasureTypeCfg item)
        {
            items = item;

            goodsIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
            goodsName.text = item.Title;
            describe.text = item.ShowTips;
            price.text = item.costDiamonds.ToString();

            if (item.CanFree)
            {

                // Zero or less means the free open is available now, so the cost and timer are
                // hidden and the button is labelled free.
                if (PlayerData.playerVo.nextFreeOpenTime - TimerManager.serviceTime <= 0)
                {
                    moneyIcon.gameObject.SetActive(false);
                    timeLabel.gameObject.SetActive(false);
                    BuyState.text = Language.text("UI_Box_Free");

                }
                else
                {
                    moneyIcon.gameObject.SetActive(true);
                    timeLabel.gameObject.SetActive(true);
                    Debug.Log(TimerUtils.ToDateTime(PlayerData.playerVo.nextFreeOpenTime));
                    // Called once right away so the label is filled before the first one-second
                    // tick.
                    Time();
                    TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(Time));
                    BuyState.text = Language.text("UI_Buy");
                }
            }
            else
            {
                // Boxes that can never be free show only the diamond cost.
                moneyIcon.gameObject.SetActive(true);
                timeLabel.gameObject.SetActive(false);
                    BuyState.text = Language.text("UI_Buy");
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
            // Stops the countdown when the row is torn down.
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(Time));

        }
    }
}
