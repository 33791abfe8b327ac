namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Represent the visibility of an event.
    /// </summary>
    public enum EventVisibility
    {
        /// This event should not be displayed in the user interface
        Hidden = 1,

        /// This event should be displayed in the user interface
        Revealed = 2
    }
}
