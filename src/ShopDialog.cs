/*
 * Shows PlayerData's hint count in Text_Hints whenever UpdateBalance is called.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopDialog : MonoBehaviour
{
    public static ShopDialog myScript;
    public Text Text_Hints;
    void Awake()
    {
        myScript = this;
    }
    public void UpdateBalance()
    {
        Text_Hints.text = string.Empty + PlayerData.instance.NumberOfHints;
    }
}
