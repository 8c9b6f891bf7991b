using System;

/// <summary>
/// Buys a product with real money through the platform's billing.
/// </summary>
public static class PaymentTool
{
    /// <summary>
    /// Orders productName; the platform answers through AdPayCallback: onSuccess (with the product
    /// name) when paid, onFail when not. interfaceId and levelId say where the order was made.
    /// </summary>
    public static void PurchaseProduct(string productName, int interfaceId, int levelId, Action<string> onSuccess, Action onFail)
    {
        AdPayCallback.Instance.SetCallback(onSuccess, onFail);
        PlatformUtil.Instance.Pay_Order(productName, interfaceId.ToString(), levelId.ToString());
    }
}
