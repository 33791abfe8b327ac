namespace GooglePlayGames.BasicApi
{
    /// <summary>Leaderboard Collection: PUBLIC or SOCIAL.</summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Numbering starts at 1, so default(LeaderboardCollection) names no member.
        /// </summary>
        Public = 1,
        Social = 2
    }
}
