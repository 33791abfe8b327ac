namespace Zendenor.Heimdall
{
	/// <summary>
	/// The state machine that actions and decisions belong to.
	/// </summary>
	public class FSM { }
}
