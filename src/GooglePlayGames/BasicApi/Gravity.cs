namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represent the direction where the Popup view is gravitated to.
    /// this is useful when it overlaps with views that display critical
    /// information.
    /// </summary>
    public enum Gravity
    {
        // Ordered to match android.view.Gravity values.
        TOP = 48,
        /// <summary>
        /// Values are not contiguous, so an index or loop counter is not a valid Gravity.
        /// </summary>
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    }
}
