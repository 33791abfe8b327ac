namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents the current state of the video capture overlay.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// Overlay-state was not set.
        Unknown = -1,

        /// The overlay is drawn on the screen.
        Shown = 1,

        /// Video capture has started.
        Started = 2,

        /// Video capture has stopped.
        Stopped = 3,

        /// The overlay has been dismissed. Not guaranteed to be called in all
        /// cases where the overlay is dismissed, but can be used to detect
        /// the user hitting the close-button of the overlay.
        Dismissed = 4
    }
}
