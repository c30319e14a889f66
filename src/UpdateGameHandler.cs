using UnityEngine;
public class UpdateGameHandler : MonoBehaviour
{
    public static UpdateGameHandler myScript;
    public GameObject PopUpUpdate;
    void Awake()
    {
        myScript = this;
    }
    //----------Shows the update pop-up when this build is not the live version
    public void Check_Version()
    {
        if (!MyAdsManager.myScript.Check_GameUpdate())
        {
            PopUpUpdate.SetActive(true);
        }
    }
}
