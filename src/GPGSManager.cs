/*
 * Talks to Google Play Games through PlayGamesPlatform.Instance: Start begins sign-in,
 * UnlockAchievement reports an achievement at 100 percent progress, and PostToLeaderboard submits
 * a score to MyAdsManager.ID_Leaderboard. Each callback only logs its outcome through MyDebug.
 */
using UnityEngine;
using GooglePlayGames;
using MySystem;
/// <summary>
/// Google Play Games: sign-in, achievements and the leaderboard.
/// </summary>
public class GPGSManager : MonoBehaviour
{
    public static GPGSManager myScript;
    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        PlayGamesPlatform.Instance.Authenticate((_success) => MyDebug.Log("GPGS : SIGN IN : " + _success));
    }
    public void UnlockAchievement(string _id)
    {
        PlayGamesPlatform.Instance.ReportProgress(_id, 100.0, (_success) => MyDebug.Log("GPGS : ACHIEVEMENT : " + _id + " : " + _success));
    }
    public void PostToLeaderboard(int _score)
    {
        PlayGamesPlatform.Instance.ReportScore(_score, MyAdsManager.myScript.ID_Leaderboard, (_success) => MyDebug.Log("GPGS : LEADERBOARD : " + _score + " : " + _success));
    }
}
