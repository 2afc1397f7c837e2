/*
 * A currency button that sends its price and hour count to the shop view's timewarp handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimewarpButton : CurrencyButton
{
    public int m_HourCount;

    protected override void AwakeSpecific()
    {
        m_BuyButton.onClick.AddListener(() => { m_IAPView.OnTimewarpButton(m_Price, m_HourCount);} );
    }

}
