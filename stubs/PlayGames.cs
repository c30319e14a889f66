// Stand-in for the Google Play Games sign-in service: it prints each call and answers success.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        public void Authenticate(Action<bool> callback)
        {
            Engine.Show("[Play Games] signed in");
            // Answers true at once; the real sign-in can fail and answers later.
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Engine.Show("[Play Games] achievement " + achievementID + " unlocked");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Engine.Show("[Play Games] score " + score + " posted to " + board);
            callback(true);
        }
    }
}
