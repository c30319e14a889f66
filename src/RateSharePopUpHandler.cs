using UnityEngine;
/// <summary>
/// The rate and share pop-ups; their buttons call MyAdsManager.Rate_Success and Share_Success.
/// </summary>
public class RateSharePopUpHandler : MonoBehaviour
{
    public static RateSharePopUpHandler myScript;
    public GameObject PopUpRate, PopUpShare;
    void Awake()
    {
        myScript = this;
    }
    public void Rate_In()
    {
        PopUpRate.SetActive(true);
    }
    public void Share_In()
    {
        PopUpShare.SetActive(true);
    }
}
