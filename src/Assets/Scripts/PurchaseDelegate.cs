/// <summary>
/// Registers with VoodooSauce on Awake, then raises onStoreInitialized, when subscribed, once the
/// store reports it opened.
/// </summary>
public class PurchaseDelegate : SingletonMB<PurchaseDelegate>
{
    public System.Action onStoreInitialized;

    private void Awake()
    {
        VoodooSauce.RegisterPurchaseDelegate(this);
    }

    public void OnStoreOpened()
    {
        if (onStoreInitialized != null)
            onStoreInitialized();
    }
}
