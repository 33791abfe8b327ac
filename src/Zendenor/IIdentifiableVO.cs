namespace Zendenor
{
	/// <summary>
	/// Identifiable value object interface.
	/// </summary>
	public interface IIdentifiableVO
	{
		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		int Id { get; }
	}
}
