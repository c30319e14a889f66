/*
 * Funnels the kit's log lines into Unity's Debug.Log.
 */
using UnityEngine;
namespace MySystem
{
    public static class MyDebug
    {
        public static void Log(object _message)
        {
            Debug.Log(_message);
        }
    }
}
