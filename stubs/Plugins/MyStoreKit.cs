// Stand-in for the App Store billing binding (MyStoreKit) that SdkIAp.cs and BundleIPv6.cs call.
// Billing is not to be had here: a purchase answers unpaid unless a test's own call sets
// PurchaseAnswer first.
using UnityEngine;

public static class MyStoreKit
{
    public static event ProductsLoadedEventHandler productsLoadedEvent;
    public static event TransactionPurchasedEventHandler transactionPurchasedEvent;
    public static event TransactionFailedEventHandler transactionFailedEvent;

    // Identifiers of the products the store knows; a test sets them, with the receipt a paid
    // purchase hands back. Null receipt: unpaid.
    public static string[] Products = new string[0];
    public static string PurchaseAnswer;

    public static bool CanMakePayments() { return true; }

    public static void LoadProducts()
    {
        var list = new StoreKitProduct[Products.Length];
        for (int i = 0; i < Products.Length; i++) list[i].identifier = Products[i];
        productsLoadedEvent?.Invoke(list);
    }

    public static void BuyProductWithIdentifier(string identifier, int quantity)
    {
        Debug.Log("StoreKit stand-in: buy " + identifier + " x" + quantity);
        if (PurchaseAnswer == null) transactionFailedEvent?.Invoke(identifier, "unpaid");
        else transactionPurchasedEvent?.Invoke(identifier + "|" + PurchaseAnswer);
    }

    // The native side answers "address&&ipv6" on an IPv6-only network; here the network is IPv4.
    public static string GetIPv6(string serverIp, string serverPorts) { return serverIp + "&&ipv4"; }
}
