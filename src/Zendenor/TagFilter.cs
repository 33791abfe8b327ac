namespace Zendenor
{
	/// <summary>
	/// Tags that a component filters its targets by.
	/// </summary>
	public class TagFilter { }
}
