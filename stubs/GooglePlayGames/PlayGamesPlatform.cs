// Stand-in for Google Play Games, a sign-in service: each achievement is locked until its progress is reported at 100 %.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

        public Achievement GetAchievement(string achievementId)
        {
            if (!achievements.ContainsKey(achievementId)) achievements[achievementId] = new Achievement();
            return achievements[achievementId];
        }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            if (progress >= 100) GetAchievement(achievementId).IsUnlocked = true;
            callback(true);
        }
    }
}
