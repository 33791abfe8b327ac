namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard start modes.
    /// <b>IMPORTANT:</b> these values must match the corresponding constants in LeaderboardVariant.java.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Numbering starts at 1, and an uninitialised field holds 0, which names no mode.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2
    }
}
