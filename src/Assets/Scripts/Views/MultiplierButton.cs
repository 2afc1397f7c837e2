/*
 * A currency button that sends its price and multiplier value to the shop view's multiplier
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplierButton : CurrencyButton
{
    public float m_Value;

    protected override void AwakeSpecific()
    {
        m_BuyButton.onClick.AddListener(() => { m_IAPView.OnMultiplierButton(m_Price, m_Value); });
    }
}
