namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Available video quality levels.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// Unknown quality-level
        Unknown = -1,

        /// SD (Low) quality level.
        SD = 0,

        /// HD (Medium) quality level.
        HD = 1,

        /// XHD (High) quality level.
        XHD = 2,

        /// FullHD (Extra High) quality level.
        FullHD = 3
    }
}
