/*
 * Serializable data for one gun skin: name, preview object, order, buyable flag and price.
 */
using UnityEngine;

[System.Serializable]
public class SkinData
{
    public string m_SkinName;
    public GameObject m_SkinPreview;
    public int m_Order;
    public bool m_Buyable;
    public int m_Price;
}
