/*
 * A singleton HUD bar that shows or hides a progress bar with a gun icon. It sets the bar's fill
 * and a whole-number percentage label from a fraction between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressionView : SingletonMB<ProgressionView>
{
    public GameObject m_ProgressionBar;
    public Image m_GunImage;
    public Image m_FillBar;
    public Text m_PercentText;

    public void EnableProgressionBar(bool _Enable, Sprite _Sprite)
    {
        m_GunImage.sprite = _Sprite;
        m_ProgressionBar.SetActive(_Enable);
    }

    public void SetProgressionPercent(float _Percent)
    {
        m_FillBar.fillAmount = _Percent;
        // For example, 0.456 sets the fill to 0.456 and the label to "46%".
        m_PercentText.text = Mathf.RoundToInt(_Percent * 100).ToString() + "%";
    }
}
