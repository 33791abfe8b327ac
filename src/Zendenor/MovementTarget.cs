namespace Zendenor
{
	/// <summary>
	/// Where a movement component heads.
	/// </summary>
	public class MovementTarget { }
}
