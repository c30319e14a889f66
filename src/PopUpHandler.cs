using UnityEngine;
/// <summary>
/// The welcome and the level-complete 2x pop-ups; each one's video button calls
/// MyAdsManager.ShowRewardVideo, which pays by the RewardVideoType set here.
/// </summary>
public class PopUpHandler : MonoBehaviour
{
    public static PopUpHandler myScript;
    public GameObject PopUpWelcome, PopUp2XLCReward;
    public int WelcomeReward, LCReward;
    void Awake()
    {
        myScript = this;
    }
    public void PopUpWelcome_In()
    {
        PopUpWelcome.SetActive(true);
        MyAdsManager.myScript.RewardVideoType = MyAdsManager.RewardVideoTypes.Welcome2x;
    }
    public void PopUp2XLCReward_In()
    {
        PopUp2XLCReward.SetActive(true);
        MyAdsManager.myScript.RewardVideoType = MyAdsManager.RewardVideoTypes.DoubleReward;
    }
    public void DoubleRewardSuccess2XWC()
    {
        MyAdsManager.myScript.Set_Coins(WelcomeReward, true);
        PopUpWelcome.SetActive(false);
    }
    public void VideoSuccess2XLCReward()
    {
        MyAdsManager.myScript.Set_Coins(LCReward, true);
        PopUp2XLCReward.SetActive(false);
    }
    public void Check_Discount()
    {
        MyAdsManager.myScript.CheckFor_Discount50();
    }
}
