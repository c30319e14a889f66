using UnityEngine;
using UnityEngine.UI;
public class UIController : MonoBehaviour
{
    public static UIController myScript;
    public Text Text_Coins;
    void Awake()
    {
        myScript = this;
    }
    //----------Adds to the coins kept in PlayerPrefs and shows them
    public void Set_Coins(int _coins)
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + _coins);
        Text_Coins.text = string.Empty + PlayerPrefs.GetInt("Coins");
    }
}
