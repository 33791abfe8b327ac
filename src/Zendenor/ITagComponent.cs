namespace Zendenor
{
	/// <summary>
    /// Tag component interface.
	/// </summary>
	public interface ITagComponent
	{
		/// <summary>
		/// Gets the tag list.
		/// </summary>
		/// <value>The tag list.</value>
        TagList TagList { get; }
	}
}
