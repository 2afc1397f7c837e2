/*
 * Holds the player's currency, selected gun, free gun count, multiplier and the names of bought
 * guns.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatsManager : SingletonMB<StatsManager>
{
    public int m_Currency;
    public string m_SelectedGun;
    public int m_FreeGunCount;
    public float m_Multiplier = 1;
    public List<string> m_UnlockedPayableGuns = new List<string>();

    public System.Action<int> onCurrencyChanged;

    public int currency => m_Currency;
    public string selectedGun { get => m_SelectedGun; set => m_SelectedGun = value; }
    public int freeGunCount => m_FreeGunCount;
    public float multiplier { get => m_Multiplier; set => m_Multiplier = value; }

    /// <summary>
    /// Raises onCurrencyChanged with the new total; negative amounts spend, and setting m_Currency
    /// directly raises nothing.
    /// </summary>
    public void AddCurrency(int _Amount)
    {
        m_Currency += _Amount;
        if (onCurrencyChanged != null)
            onCurrencyChanged(m_Currency);
    }

    public bool IsPayableGunUnlocked(string _SkinName)
    {
        return m_UnlockedPayableGuns.Contains(_SkinName);
    }

    public void UnlockPayableGun(string _SkinName)
    {
        // A repeated name is added again; IsPayableGunUnlocked answers the same either way.
        m_UnlockedPayableGuns.Add(_SkinName);
    }
}
