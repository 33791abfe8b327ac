namespace Zendenor
{
	/// <summary>
	/// Tag filter component interface.
	/// </summary>
	public interface ITagFilterComponent
	{
		/// <summary>
		/// Gets the tag filter.
		/// </summary>
		/// <value>The tag filter.</value>
        TagFilter TagFilter { get; }
	}
}
