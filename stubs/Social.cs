// Stand-in for the sign-in and achievements service behind Unity's Social API: signing in
// succeeds, reported progress is kept, and the achievements UI prints what was reported.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Social.progress[achievementID] = progress;
            if (callback != null)
                callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("achievements: " + progress.Count);
            foreach (KeyValuePair<string, double> achievement in progress)
                Console.WriteLine("  " + achievement.Key + " " + achievement.Value + "%");
        }
    }

    public class LocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }
    }
}
