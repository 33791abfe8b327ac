/*
 * Stands in for a social game service with no network. Login and achievement calls report success
 * at once, leaderboard calls only write to the Unity log, and the friend list is made up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zendenor
{
    public class MockSocialGameManager : ISocialGameManager
    {
        public void Login(Action<ISocialResult> callback)
        {
            if (callback != null)
            {
                // Success with no data, result code -1 and an empty error string.
                callback(new SocialGameResult(true, null, -1, string.Empty));
            }
        }

        public IList<SocialFriend> GetFriends()
        {
            Debug.Log("LoadFriends");
            IList<SocialFriend> list = new List<SocialFriend>();
            // Always ten friends, named Friend0 through Friend9.
            const int length = 10;
            for (int i = 0; i < length; i++)
            {
                list.Add(new SocialFriend("Friend" + i));
            }

            return list;
        }

        public void ShowLeaderboard()
        {
            Debug.Log("SHOW LEADERBOARD WITH NO ID");
        }

        public void ShowLeaderboard(string leaderboardId)
        {
            Debug.Log("SHOW LEADERBOARD " + leaderboardId);
        }

        public void SubmitScore(string leaderboardId, int score)
        {
            Debug.Log("SUBMIT LEADERBOARD SCORE TO " + leaderboardId + " : " + score);
        }

        /// <summary>
        /// Reports true at once, whatever the id.
        /// </summary>
        public void UnlockAchievement(string id, Action<bool> callback)
        {
            callback(true);
        }

        /// <summary>
        /// Reports true at once, whatever the id or progress values.
        /// </summary>
        public void ReportAchievementProgress(string id, float progressValue, float ratio, Action<bool> callback)
        {
            callback(true);
        }

        public void ShowAchievementsUI()
        {

        }
    }
}
