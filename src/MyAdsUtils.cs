/*
 * Holds the network check and an Android share sheet. Is_NetworkAvail counts any reachability
 * other than NotReachable as online. shareText builds a send intent through the Java bridge and
 * starts it through a chooser from Unity's current activity.
 */
using UnityEngine;
public class MyAdsUtils : MonoBehaviour
{
    public static MyAdsUtils myScript;
    void Awake()
    {
        myScript = this;
    }
    public static bool Is_NetworkAvail()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
    //----------Android share sheet (ACTION_SEND, text/plain)
    public void shareText(string _subject, string _text)
    {
        AndroidJavaObject _intent = new AndroidJavaObject("android.content.Intent");
        _intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
        _intent.Call<AndroidJavaObject>("setType", "text/plain");
        _intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.SUBJECT", _subject);
        _intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", _text);
        AndroidJavaObject _activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        // Wrapping the intent in createChooser makes Android list the apps that take plain text
        // under the title Share, rather than using a default app.
        AndroidJavaObject _chooser = new AndroidJavaClass("android.content.Intent").CallStatic<AndroidJavaObject>("createChooser", _intent, "Share");
        _activity.Call("startActivity", _chooser);
    }
}
