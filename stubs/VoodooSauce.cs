// Stand-in for the VoodooSauce SDK's store, unreachable here: it never takes a payment.
public static class VoodooSauce
{
    private static PurchaseDelegate s_PurchaseDelegate;
    private static Dictionary<string, string> s_Prices;

    public static void RegisterPurchaseDelegate(PurchaseDelegate _PurchaseDelegate)
    {
        s_PurchaseDelegate = _PurchaseDelegate;
        s_Prices = new();
    }

    // The store's answer at start-up.
    public static void OpenStore(Dictionary<string, string> _Prices)
    {
        s_Prices = _Prices;
        s_PurchaseDelegate.OnStoreOpened();
    }

    public static string GetLocalizedProductPrice(string _ProductId) => s_Prices.GetValueOrDefault(_ProductId, "");

    public static void Purchase(string _ProductId) { }
}
