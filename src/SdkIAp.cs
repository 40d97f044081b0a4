/*
 * Runs an in-app purchase through MyStoreKit and keeps its receipt until the server can be sent
 * it. AddDelegate must be called before buying so that the purchase, failure and product-list
 * events reach this object. BuyProduct records the order and its store identifier and asks for the
 * product list. ProductsloaedEvent checks that the identifier is listed and starts the purchase.
 * On success the receipt is saved to a file and sent to the server, and CheckIAPReceipt resends a
 * saved receipt later. The pending order id and identifier live in fields, so only one purchase is
 * tracked at a time.
 */
using System;
using System.IO;

public class MyIAP : PureSingleton<MyIAP>
{
    private int buying_order_id;

    private string _identifier = string.Empty;

    /// <summary>
    /// Each call adds another subscription, so calling this twice makes every event run its handler
    /// twice.
    /// </summary>
    public void AddDelegate()
    {
        MyStoreKit.transactionPurchasedEvent += TakesADelegateIosPaySuccess;
        MyStoreKit.transactionFailedEvent += TakesADelegateIosPayFail;
        MyStoreKit.productsLoadedEvent += this.ProductsloaedEvent;
    }

    public void TransactionComplete()
    {
    }

    /// <summary>
    /// 购买
    /// </summary>
    public void BuyProduct(int mBuying_order_id)
    {
        // The numeric order id is stored before the config check and is what the server later
        // receives. _identifier is the config's separate order_id string, matched against store
        // products.
        this.buying_order_id = mBuying_order_id;
        OrderCfg cfg = BaseCfgHelper<OrderCfgHelper, OrderCfg>.instance.GetCfg(mBuying_order_id);
        if (cfg == null)
        {
            UIDialog.Show(Language.text("ui_pay_fail") + mBuying_order_id);
            return;
        }
        _identifier = cfg.order_id;
        OutLog.Log("开始请求购买", _identifier);
        // The waiting screen is shown for WorldRule.ios_transaction_time. When payments are not
        // allowed it is hidden again with no message.
        UIWaiting.Show(WorldRule.ios_transaction_time);
        if (MyStoreKit.CanMakePayments())
        {
            OutLog.Log("请求产品列表", _identifier);
            MyStoreKit.LoadProducts();
        }
        else
        {
            UIWaiting.Hide();
        }
    }
    /// <summary>
    /// 支付成功回调
    /// </summary>
    private void TakesADelegateIosPaySuccess(string identifier)
    {
        OutLog.Log("支付成功", identifier);
        UIWaiting.Hide();

        OutLog.Log("支付完成，请求发货");
        // The callback string is split on '|' and the second part is the receipt, so "A|B" yields
        // B; without a '|' the index throws.
        string[] receiptDatas = identifier.Split('|');
        UIRoleNetVo.IosDeliverOrderCVo vo = new UIRoleNetVo.IosDeliverOrderCVo();
        vo.order_id = this.buying_order_id;
        vo.receipt = receiptDatas[1];
        //保存收据
        SaveIAPReceipt(vo);
        // This is sent only after the receipt is saved, so if delivery does not complete, the file
        // remains for CheckIAPReceipt to resend.
        SendIOSDeliverOrder(vo);
    }

    /// <summary>
    /// 支付失败回调
    /// </summary>
    private void TakesADelegateIosPayFail(string identifier, string msg)
    {
        OutLog.Log("支付失败", msg);
        UIWaiting.Hide();
        UIDialog.Show(Language.text("ui_pay_fail") + "," + msg);
    }

    private void ProductsloaedEvent(StoreKitProduct[] products)
    {
        OutLog.Log("获取到产品列表" + products);
        // An empty product list and a list without _identifier both hide the waiting screen and
        // show a message instead of buying.
        if (products.Length > 0)
        {
            if (IsBuy(products))
            {
                //请求购买
                MyStoreKit.BuyProductWithIdentifier(_identifier, 1);
            }
            else
            {
                UIWaiting.Hide();
                OutLog.Log("非法交易请求，未找到匹配产品" + _identifier);
                UIDialog.Show("非法交易请求，未找到匹配产品");
            }
        }
        else
        {
            UIWaiting.Hide();
            OutLog.Log("产品列表为空" + products);
            UIDialog.Show("产品列表为空");
        }
    }

    private bool IsBuy(StoreKitProduct[] products)
    {
        for (int i = 0; i < products.Length; i++)
        {
            // Exact, case-sensitive string comparison.
            if (products[i].identifier == _identifier)
                return true;
        }
        return false;
    }


    #region IOS交易校验

    /// <summary>
    ///  1、游戏启动后，先检查是否有交易记录
    ///  2、如果检查到的不为空，说明上次未交易完成，则再次调用校验和交易接口
    ///  3、如果为空，游戏正常进入
    /// </summary>
    public void CheckIAPReceipt()
    {
        OutLog.Log("检查本地是否有收据未处理");
        UIRoleNetVo.IosDeliverOrderCVo vo = GetReceiptData();
        if (vo != null)
        {
            // The saved receipt is resent as is. In this class the file is removed only by
            // ClearIAPReceipt.
            OutLog.Log("有未处理的收据，发送服务端处理", Util.ToJson(vo));
            UIDialog.Show("ui_topup_CheckIAPReceipt");
            UIWaiting.Show(WorldRule.ios_transaction_time);
            SendIOSDeliverOrder(vo);
        }
    }

    /// <summary>
    /// 发送交易校验通知
    /// </summary>
    private void SendIOSDeliverOrder(UIRoleNetVo.IosDeliverOrderCVo body)
    {
        UIWaiting.Show(WorldRule.ios_transaction_time);
        // Delivery goes out as command 7 of the ROLE module, carrying the order id and the
        // receipt.
        GameSocket.SendMessage(ENetModule.ROLE, 7, body, false);
    }

    /// <summary>
    /// 保存收据
    /// </summary>
    public void SaveIAPReceipt(UIRoleNetVo.IosDeliverOrderCVo vo)
    {
        // WriteAllText overwrites, so only the latest receipt is kept. The stored text is the JSON
        // passed through Util.Encode.
        File.WriteAllText(PATH, Util.Encode(Util.ToJson(vo)));
        OutLog.Log("保存收据");
    }

    /// <summary>
    /// 获取本地收据
    /// </summary>
    /// <returns></returns>
    public UIRoleNetVo.IosDeliverOrderCVo GetReceiptData()
    {
        // A missing file or any decode or parse error returns null, which CheckIAPReceipt treats
        // as nothing pending.
        try
        {
            string content = File.ReadAllText(PATH);

            return Util.ToObject<UIRoleNetVo.IosDeliverOrderCVo>(Util.Decode(content));
        }
        catch (Exception)
        {
            return null;
        }
    }


    /// <summary>
    /// 清空收据
    /// </summary>
    public void ClearIAPReceipt()
    {
        // File.Delete does not throw when the file is already gone.
        File.Delete(PATH);
        OutLog.Log("清理收据");
    }

    private string PATH
    {
        get
        {
            return PathRule.ResPath + "IAPReceipt.txt";
        }
    }
    #endregion  交易校验

}

/// <summary>
/// Product data as delivered by MyStoreKit. ToString joins title, description, price symbol with
/// price, and identifier.
/// </summary>
public struct StoreKitProduct
{
    public string localizedTitle;

    // Description of the product
    public string localizedDescription;

    // The characters to be displayed on the localized price. i.e. $, ￥
    public string priceSymbol;

    // Localized price of the product
    public string localPrice;

    // Indentifer of the product
    public string identifier;

    public override string ToString()
    {
        return string.Format("{0}, {1}, {2} {3}, {4}", localizedTitle, localizedDescription, priceSymbol, localPrice, identifier);
    }

}
