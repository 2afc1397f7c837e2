/*
 * A singleton label that shows the value passed to SetCurrency as plain integer text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyView : SingletonMB<CurrencyView>
{
    public Text m_CurrencyText;

    public void SetCurrency(int _Value)
    {
        m_CurrencyText.text = _Value.ToString();
    }
}
