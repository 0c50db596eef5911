// Stand-in for the Android billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase) that answers unpaid:
// a purchase fails, a consume fails, nothing succeeds by itself. A test raises a paid answer with
// GoogleIABManager.RaisePurchaseSucceeded / RaiseConsumePurchaseSucceeded.
using System;

public class GooglePurchase
{
    public string productId;

    public override string ToString()
    {
        return "GooglePurchase " + productId;
    }
}

public static class GoogleIAB
{
    /// <summary>
    /// Nothing is set up here, so neither billingSupportedEvent nor billingNotSupportedEvent is
    /// ever raised, unlike Prime31's GoogleIAB.init, which answers with one of them once billing
    /// setup on the device ends.
    /// </summary>
    public static void init(string publicKey)
    {
    }

    public static void queryInventory(string[] skus)
    {
    }

    public static void purchaseProduct(string sku)
    {
        GoogleIABManager.RaisePurchaseFailed("unpaid: no billing here (" + sku + ")");
    }

    public static void consumeProduct(string sku)
    {
        GoogleIABManager.RaiseConsumePurchaseFailed("unpaid: nothing to consume (" + sku + ")");
    }
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    public static void RaisePurchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
    }

    public static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase)
    {
        if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
    }

    internal static void RaisePurchaseFailed(string error)
    {
        if (purchaseFailedEvent != null) purchaseFailedEvent(error);
    }

    internal static void RaiseConsumePurchaseFailed(string error)
    {
        if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
    }
}
