/*
 * Shows the selected bag goods' name, description, sell price and sell and use buttons. UpdateView
 * stores the goods and toggles the controls by CanSell and CanUse. A null goods shows an empty
 * state and sets OnSelectID to 0. The button handlers read the stored data at click time: sell
 * opens the sell panel, and use branches on food type and on the hosting panel id captured by the
 * constructor. ShowView(true) resets to the empty state before showing.
 */
using UIFramework;
using UnityEngine;

public class UIBagItemDetailView
{
    internal GameObject go;

    internal GoodsSVo data;
    internal int OnSelectID;

    private UILabel ItemName;
    private UIScrollView descView;
    private UILabel PropsDescription;

    private GameObject Sell;
    private UILabel SellNum;
    private GameObject SellBtn;
    private GameObject UseBtn;

    /// <summary>
    /// PanelId is captured by the use handler, which uses it to choose between feeding a card,
    /// opening the card list and a plain use request.
    /// </summary>
    public UIBagItemDetailView(GameObject go, EPanelID PanelId)
    {
        this.go = go;

        ItemName = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemName");
        descView = GameObjectUtil.FindChildComponent<UIScrollView>(go, "Panel");
        PropsDescription = GameObjectUtil.FindChildComponent<UILabel>(go, "Panel/PropsDescription");

        Sell = GameObjectUtil.FindChild(go, "SellPrice");
        SellNum = GameObjectUtil.FindChildComponent<UILabel>(go, "SellPrice/PriceVal");
        SellBtn = GameObjectUtil.FindChild(go, "BtnSale");
        UseBtn = GameObjectUtil.FindChild(go, "BtnUse");

        // The sell button is optional in the prefab. The use button is bound unconditionally.
        if (SellBtn)
        {
            MyEventListener.Get(SellBtn).onClick = delegate (GameObject g)
            {   
                if (data != null && data.Cfg.CanSell)
                {
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SellItem, data);
                }
            };
        }
        MyEventListener.Get(UseBtn).onClick = delegate (GameObject g)
        {   
            if (data != null && data.Cfg.CanUse)
            {
                if (data.Cfg.type == EItemType.Food && PanelId == EPanelID.CardUseFood)
                {
                    // Feeds one unit to the card selected in UIBagDataMgr, using the manager's
                    // SelectItem baseId rather than data. Nothing is sent while the selected card
                    // is 0.
                    if (PureSingleton<UIBagDataMgr>.instance.OnSelectCard != 0)
                    {
                        UICardRequest.Cultvate(PureSingleton<UIBagDataMgr>.instance.OnSelectCard, PureSingleton<UIBagDataMgr>.instance.SelectItem.baseId, 1);
                    }
                }
                else if (data.Cfg.type == EItemType.Food && PanelId == EPanelID.Bag)
                {
                    // In the bag panel, using food opens the card list so a card can be chosen
                    // first.
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardList,CardRule.Role);
                }
                else
                {
                    // Any other usable item sends a direct use request by baseId.
                    UIBagRequest.UseItem(data.baseId);
                }
            }
        };
    }

    public void UpdateView(GoodsSVo data)
    {
        go.SetActive(true);
        this.data = data;
        if (data == null)
        {
            ItemName.text = string.Empty;
            PropsDescription.text = string.Empty;
            // Only Sell is checked, yet SellBtn is toggled too, so the two must be present
            // together.
            if (Sell)
            {
                Sell.SetActive(false);
                SellBtn.SetActive(false);
            }
            UseBtn.SetActive(false);
            OnSelectID = 0;
            return;
        }
        OnSelectID = data.baseId;
        ItemName.text = data.Cfg.name;
        PropsDescription.text = data.Cfg.description;

        // Resizes the label's collider to fit the new description text.
        PropsDescription.ResizeCollider();
        if (Sell)
        {
            Sell.SetActive(data.Cfg.CanSell);
            SellBtn.SetActive(data.Cfg.CanSell);
            if (data.Cfg.CanSell)
            {
                SellNum.text = data.Cfg.price.ToString();
            }
        }
        UseBtn.SetActive(data.Cfg.CanUse);
    }

    public void ShowView(bool isShow)
    {
        // Showing always clears the previous content first. Hiding leaves the stored data
        // unchanged.
        if (isShow)
        {
            UpdateView(null);
        }
        go.SetActive(isShow);
    }
}
