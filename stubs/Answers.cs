// Stand-in for the Fabric Answers analytics SDK: each event is printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes)
        {
            Engine.Show("[Answers] " + eventName + " " + string.Join(", ", customAttributes.Select(a => a.Key + " " + a.Value)));
        }

        public static void LogLevelEnd(string levelName)
        {
            Engine.Show("[Answers] level end: " + levelName);
        }
    }
}
