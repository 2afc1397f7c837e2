/*
 * Shows a store product's localized price and sends clicks to the shop view with the product id.
 * The price is read in Start and read again whenever the purchase handler signals that the store
 * is initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPButton : MonoBehaviour
{
    public string m_ProductId;
    public Text m_PriceText;

    private IAPView m_IAPView;
    private Button m_BuyButton;
    private PurchaseDelegate m_PurchaseDelegate;

    void Awake()
    {
        m_IAPView = SingletonMB<IAPView>.Instance;
        m_BuyButton = GetComponent<Button>();
        m_PurchaseDelegate = SingletonMB<PurchaseDelegate>.Instance;
        // Subscribing in Awake means an initialization event raised before Start still updates the
        // label.
        m_PurchaseDelegate.onStoreInitialized += RefreshPrice;
    }

    void Start()
    {
        RefreshPrice();
        m_BuyButton.onClick.AddListener(() => { m_IAPView.OnIAPButton(m_ProductId); });
    }

    private void RefreshPrice()
    {
        m_PriceText.text = VoodooSauce.GetLocalizedProductPrice(m_ProductId);
    }
}
