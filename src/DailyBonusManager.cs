using UnityEngine;
public class DailyBonusManager : MonoBehaviour
{
    public static DailyBonusManager myScript;
    public int DailyBonus;
    void Awake()
    {
        myScript = this;
    }
    //----------The day's bonus, paid once more after a reward video
    public void VideoSuccess2XDailyBonus()
    {
        MyAdsManager.myScript.Set_Coins(DailyBonus, true);
    }
}
