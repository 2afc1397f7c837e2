/*
 * A popup for a newly unlocked skin: Define places a preview copy in the container and remembers
 * the skin. The equip button makes the game manager use that gun, and both buttons close the popup
 * and then show the reward view.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinUnlockedView : SingletonMB<SkinUnlockedView>
{
    public RectTransform m_SkinContainer;

    private GameManager m_GameManager;
    private SkinData m_UnlockedSkin;

    private void Awake()
    {
        m_GameManager = SingletonMB<GameManager>.Instance;
    }

    public void Define(SkinData _Data)
    {
        GameObject skin = Instantiate(_Data.m_SkinPreview, m_SkinContainer);
        RectTransform rt = skin.GetComponent<RectTransform>();
        // With anchorMax set to one and zero offsets, the preview stretches from wherever its
        // anchorMin sits up to the container's top-right corner.
        rt.anchorMax = Vector2.one;
        rt.offsetMin = rt.offsetMax = Vector2.zero;

        m_UnlockedSkin = _Data;
    }

    public void OnEquipButton()
    {
        m_GameManager.ChooseGun(m_UnlockedSkin);
        gameObject.SetActive(false);

        m_GameManager.ShowRewardView();
    }

    public void OnReturnButton()
    {
        gameObject.SetActive(false);
        m_GameManager.ShowRewardView();
    }
}
