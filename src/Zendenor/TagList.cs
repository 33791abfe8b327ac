namespace Zendenor
{
	/// <summary>
	/// Tags carried by a component.
	/// </summary>
	public class TagList { }
}
