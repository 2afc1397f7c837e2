/*
 * Base class for buttons that cost in-game currency. Awake caches the shared singletons,
 * subscribes to currency changes and shows the price, and subclasses attach their click action in
 * AwakeSpecific.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyButton : MonoBehaviour
{
    public int m_Price;
    public Text m_PriceText;

    private StatsManager m_StatsManager;

    protected Button m_BuyButton;
    protected IAPView m_IAPView;

    void Awake()
    {
        m_StatsManager = SingletonMB<StatsManager>.Instance;
        m_StatsManager.onCurrencyChanged += OnCurrencyChanged;

        m_IAPView = SingletonMB<IAPView>.Instance;
        m_BuyButton = GetComponent<Button>();
        m_PriceText.text = m_Price.ToString();

        Refresh();
        AwakeSpecific();
    }

    private void Refresh()
    {
        // With a price of 100, a balance of 99 disables the button and 100 enables it.
        m_BuyButton.interactable = m_StatsManager.currency >= m_Price;
    }

    protected virtual void AwakeSpecific()
    {
    }

    protected virtual void OnCurrencyChanged(int _Value)
    {
        Refresh();
    }
}
