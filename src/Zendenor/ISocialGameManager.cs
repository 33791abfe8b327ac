using System;
using System.Collections.Generic;

namespace Zendenor
{
    /// <summary>
    /// Social game manager interface.
    /// </summary>
    public interface ISocialGameManager
    {
        /// <summary>
        /// Login the specified callback.
        /// </summary>
        /// <param name="callback">Callback.</param>
        void Login(Action<ISocialResult> callback);

        /// <summary>
        /// Shows the leaderboard.
        /// </summary>
        void ShowLeaderboard();

        /// <summary>
        /// Shows the achievements.
        /// </summary>
        void ShowAchievementsUI();

        /// <summary>
        /// Shows a given leaderboard.
        /// </summary>
        /// <param name="leaderboardId">Leaderboard identifier (platform specific).</param>
        void ShowLeaderboard(string leaderboardId);

        /// <summary>
        /// Report leaderboard progress
        /// </summary>
        /// <param name="leaderboardId">Leaderboard identifier (platform specific).</param>
        /// <param name="score">Score.</param>
        void SubmitScore(string leaderboardId, int score);

        /// <summary>
        /// Unlock an achievement.
        /// </summary>
        /// <param name="id">Identifier (platform specific).</param>
        /// <param name="callback">Callback.</param>
        void UnlockAchievement(string id, Action<bool> callback);

        /// <summary>
        /// Report achievement progress
        /// </summary>
        /// <param name="id">Identifier (platform specific).</param>
        /// <param name="value">Value.</param>
        /// <param name="ratio">Ratio.</param>
        void ReportAchievementProgress(string id, float value, float ratio, Action<bool> callback);

        /// <summary>
        /// Gets the friends.
        /// </summary>
        /// <returns>The friends.</returns>
        IList<SocialFriend> GetFriends();
    }
}
