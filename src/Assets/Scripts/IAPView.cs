/*
 * Carries out the shop buttons: product purchases go to VoodooSauce, while the multiplier and
 * timewarp spend StatsManager currency.
 */
using UnityEngine;

public class IAPView : SingletonMB<IAPView>
{
    public int m_CurrencyPerHour;

    private StatsManager m_StatsManager;

    private void Awake()
    {
        m_StatsManager = SingletonMB<StatsManager>.Instance;
    }

    public void OnIAPButton(string _ProductId)
    {
        VoodooSauce.Purchase(_ProductId);
    }

    public void OnMultiplierButton(int _Price, float _Value)
    {
        m_StatsManager.AddCurrency(-_Price);
        m_StatsManager.multiplier *= _Value;
    }

    public void OnTimewarpButton(int _Price, int _HourCount)
    {
        m_StatsManager.AddCurrency(-_Price);
        // With 25 per hour, 4 hours and multiplier 2 this adds 200, after the price has been
        // taken.
        m_StatsManager.AddCurrency(Mathf.RoundToInt(m_CurrencyPerHour * _HourCount * m_StatsManager.multiplier));
    }
}
