namespace Zendenor
{
	/// <summary>
	/// Alterable component interface.
	/// </summary>
	public interface IAlterableComponent
	{
		/// <summary>
		/// Adds an alter.
		/// </summary>
		/// <param name="alter">Alter.</param>
		void AddAlter(IAlter alter);

		/// <summary>
		/// Removes an alter.
		/// </summary>
		/// <param name="alter">Alter.</param>
		void RemoveAlter(IAlter alter);

		/// <summary>
		/// Removes all alters.
		/// </summary>
		void RemoveAllAlters();

		/// <summary>
		/// Removes all alters of a given property.
		/// </summary>
		/// <param name="alterProperty">Alter property.</param>
		/// <param name="idProperty">Property identifier.</param>
		void RemoveAllAlters(AlterProperty alterProperty, int idProperty = -1);

		/// <summary>
		/// Computes the alters of a given property on a base value.
		/// </summary>
		/// <returns>The altered value.</returns>
		/// <param name="alterProperty">Alter property.</param>
		/// <param name="baseValue">Base value.</param>
		float ComputeAlters(AlterProperty alterProperty, float baseValue);
	}
}
