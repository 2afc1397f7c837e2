/*
 * Keeps the free and buyable gun lists and the reward view, and on Awake subscribes
 * CurrencyView.SetCurrency to StatsManager's currency changes, so the shown currency follows each
 * AddCurrency.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : SingletonMB<GameManager>
{
    public List<SkinData> m_FreeGuns;
    public List<SkinData> m_BuyableGuns;
    public GameObject m_RewardView;

    private StatsManager m_StatsManager;

    public List<SkinData> freeGuns => m_FreeGuns;
    public List<SkinData> buyableGuns => m_BuyableGuns;

    private void Awake()
    {
        m_StatsManager = SingletonMB<StatsManager>.Instance;
        CurrencyView currencyView = SingletonMB<CurrencyView>.Instance;
        m_StatsManager.onCurrencyChanged += currencyView.SetCurrency;
        // The event fires only on change, so the starting total is pushed once here.
        currencyView.SetCurrency(m_StatsManager.currency);
    }

    public void ChooseGun(SkinData _Data)
    {
        m_StatsManager.selectedGun = _Data.m_SkinName;
    }

    public void ShowRewardView()
    {
        m_RewardView.SetActive(true);
    }
}
