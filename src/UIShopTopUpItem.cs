/*
 * One cell of the recharge grid. OnBindItemElements finds its labels and icon once and hooks up
 * the buy button. Each UpdateItem call fills the cell from an OrderCfg and stores that order's id.
 */
using UnityEngine;


//充值
public class UIShopTopUpItem : GridPartItem<OrderCfg>,IDispose
{
    
     UILabel num;
     UITexture goodsIcon;
     UILabel name;
     UILabel info;

    /// <summary>
    /// Set on every UpdateItem. The click handler reads it when the button is clicked, not when the
    /// handler is bound, so a reused cell pays for the order it currently shows.
    /// </summary>
    int id;


    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        // initArgs is not passed on to the base method.
        base.OnBindItemElements(go, parent);
        num = go.transform.Find("Num").GetComponent<UILabel>();
        goodsIcon = go.transform.Find("GoodsIcon/Texture").GetComponent<UITexture>();
        name = go.transform.Find("GoodsName").GetComponent<UILabel>();
        info = go.transform.Find("GoodsInfo").GetComponent<UILabel>();

        MyEventListener.Get(GameObjectUtil.FindChild(go, "BuyBtn")).onClick = delegate(GameObject g)
        {
            //点击调用充值
            SDK.Pay(id);
        };
    }

    public override void UpdateItem(OrderCfg item)
    {
        
        num.text = item.costDes;
        goodsIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
        name.text = item.name;
        info.text = item.describe;

        id = item.id;

    }

    public void Dispose()
    {
    }
}
