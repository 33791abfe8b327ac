namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represent the source from where data may be loaded from.
    /// This is used when loading events from the Google Play Games
    /// services.
    /// </summary>
    public enum DataSource
    {
        /// Load the data from the local cache, and ensure that the local cache
        /// is up-to-date with the Google Play Games servers.
        ReadCacheOrNetwork,

        /// Load the data from the Google Play Games servers directly.
        ReadNetworkOnly
    }
}
