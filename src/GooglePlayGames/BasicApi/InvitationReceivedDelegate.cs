using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents a function that can be passed to the OnInvitationReceived()
    /// method of <see cref="GooglePlayGames.BasicApi.Multiplayer.InvitationReceivedListener"/> interface.
    /// </summary>
    /// <param name="invitation">Invitation. </param>
    /// <param name="shouldAutoAccept">If true, this match should be auto-accepted.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
