/*
 * Shows a short Android toast: wraps the text in a Java string and calls Toast.makeText on Unity's
 * current activity, where 0 is LENGTH_SHORT.
 */
using UnityEngine;
public static class ToastMessage
{
    //----------Android toast, through the Java bridge
    public static void showToast(string _text)
    {
        AndroidJavaObject _activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject _message = new AndroidJavaObject("java.lang.String", _text);
        new AndroidJavaClass("android.widget.Toast").CallStatic<AndroidJavaObject>("makeText", _activity, _message, 0).Call("show");
    }
}
