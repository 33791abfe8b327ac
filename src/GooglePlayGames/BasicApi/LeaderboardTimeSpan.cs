namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard time spans.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Numbering starts at 1, so a zero-initialised value is no defined time span.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }
}
