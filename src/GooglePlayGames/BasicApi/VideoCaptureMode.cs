namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Available video capture modes.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// Unknown capture mode
        Unknown = -1,

        /// Video will be recorded and saved to file.
        File = 0,

        /// Video will be recorded and streamed to YouTube Gaming.
        Stream = 1
    }
}
