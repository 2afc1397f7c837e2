/*
 * The skin selection screen, rebuilt each time it is enabled. It destroys the old slots and
 * instantiates one for each free gun and then each buyable gun, placing the selector marker on the
 * selected gun's slot. Clicking a locked buyable gun opens the shared confirmation dialog, and its
 * confirm callback charges currency, unlocks the gun, selects it and rebuilds the screen. Any
 * other click moves the marker and tells the game manager to use that gun.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinView : SingletonMB<SkinView>
{
    public RectTransform m_SkinSelector;
    public RectTransform m_Group;

    /// <summary>
    /// Slot objects in creation order, free guns first and then buyable guns.
    /// </summary>
    private List<GameObject> m_Slots;

    private GameManager m_GameManager;
    private StatsManager m_StatsManager;
    private ConfirmationView m_ConfirmationView;
    private GameObject m_ConfirmationViewGo;

    /// <summary>
    /// The skin waiting for purchase confirmation, set in SelectSkin and read by the confirm
    /// callback.
    /// </summary>
    private SkinData m_ToBuySkin;

    private void Awake()
    {
        m_GameManager = SingletonMB<GameManager>.Instance;
        m_StatsManager = SingletonMB<StatsManager>.Instance;
        m_ConfirmationView = SingletonMB<ConfirmationView>.Instance;
        m_ConfirmationViewGo = m_ConfirmationView.gameObject;
        m_Slots = new List<GameObject>();
    }

    private void OnEnable()
    {
        ReloadView();
    }

    private void ReloadView()
    {
        // The selector is moved back to the group before the slots are destroyed, because it may
        // be a child of one and would be destroyed along with it.
        m_SkinSelector.SetParent(m_Group);

        for (int i = 0; i < m_Slots.Count; ++i)
        {
            Destroy(m_Slots[i]);
        }

        m_Slots.Clear();

        string selectedGun = m_StatsManager.selectedGun;

        LoadFreeGuns(selectedGun);

        LoadBuyableGuns(selectedGun);
    }

    private void LoadFreeGuns(string _SelectedGun)
    {
        List<SkinData> freeGuns = m_GameManager.freeGuns;

        for (int i = 0; i < freeGuns.Count; ++i)
        {
            SkinData skin = freeGuns[i];

            GameObject skinGo = Instantiate(skin.m_SkinPreview, m_Group);
            Button button = skinGo.GetComponent<Button>();
            // The index is compared with <=, so a freeGunCount of 0 leaves only the first free gun
            // clickable and a count of 2 leaves the first three clickable.
            if (i <= m_StatsManager.freeGunCount)
            {
                button.onClick.AddListener(() => { SelectSkin(skin); });
            }
            else
            {
                button.interactable = false;
            }

            // The selected gun is matched by name, and the marker is centred on its slot.
            if (skin.m_SkinName.Equals(_SelectedGun))
            {
                m_SkinSelector.SetParent(skinGo.transform);
                m_SkinSelector.localPosition = Vector3.zero;
            }

            m_Slots.Add(skinGo);
        }
    }

    private void LoadBuyableGuns(string _SelectedGun)
    {
        List<SkinData> payableGuns = m_GameManager.buyableGuns;

        for (int i = 0; i < payableGuns.Count; ++i)
        {
            SkinData skin = payableGuns[i];

            GameObject skinGo = Instantiate(skin.m_SkinPreview, m_Group);

            RectTransform rt = skinGo.GetComponent<RectTransform>();
            // The preview's first child is used as its price tag, which shows the price only while
            // the gun is still locked.
            RectTransform priceContainer = rt.GetChild(0) as RectTransform;

            bool isGunUnlocked = m_StatsManager.IsPayableGunUnlocked(skin.m_SkinName);

            if (!isGunUnlocked)
            {
                Text text = priceContainer.GetComponentInChildren<Text>();
                text.text = skin.m_Price.ToString();
                priceContainer.gameObject.SetActive(true);
            }
            else
            {
                priceContainer.gameObject.SetActive(false);
            }

            Button button = skinGo.GetComponent<Button>();
            // A locked gun stays clickable if the player can afford it, for example a price of 500
            // with 500 currency, and clicking it opens the confirmation dialog rather than buying
            // at once.
            if (isGunUnlocked || m_StatsManager.currency >= skin.m_Price)
            {
                button.onClick.AddListener(() => { SelectSkin(skin); });
            }
            else
            {
                button.interactable = false;
            }

            if (skin.m_SkinName.Equals(_SelectedGun))
            {
                m_SkinSelector.SetParent(skinGo.transform);
                m_SkinSelector.localPosition = Vector3.zero;
            }


            m_Slots.Add(skinGo);
        }
    }

    public void SelectSkin(SkinData _Data)
    {
        // Clicking the gun that is already selected does nothing.
        if (m_StatsManager.selectedGun.Equals(_Data.m_SkinName))
            return;

        if (_Data.m_Buyable && !m_StatsManager.IsPayableGunUnlocked(_Data.m_SkinName))
        {
            m_ToBuySkin = _Data;
            m_ConfirmationView.Define("Are you sure you want to buy this skin ?", OnConfirmPayableGun, OnCancelPayableSkin);
            m_ConfirmationViewGo.SetActive(true);
        }
        else
        {
            // m_Order is used as an index into m_Slots, so it must match the slot's position
            // across the free list followed by the buyable list.
            m_SkinSelector.SetParent(m_Slots[_Data.m_Order].transform);
            m_SkinSelector.localPosition = Vector3.zero;
            m_GameManager.ChooseGun(_Data);
        }
    }

    private void OnConfirmPayableGun()
    {
        // Currency is charged and the gun unlocked before SelectSkin runs, so SelectSkin sees the
        // gun as owned and equips it instead of opening the dialog again.
        m_StatsManager.AddCurrency(-m_ToBuySkin.m_Price);
        m_StatsManager.UnlockPayableGun(m_ToBuySkin.m_SkinName);

        SelectSkin(m_ToBuySkin);
        // The rebuild refreshes the price tags and which buttons are affordable after the
        // purchase.
        ReloadView();
        m_ToBuySkin = null;
    }

    private void OnCancelPayableSkin()
    {
        // Cancel only forgets the pending skin, because the dialog hides itself.
        m_ToBuySkin = null;
    }

    public void OnReturnButton()
    {
        gameObject.SetActive(false);
    }
}
