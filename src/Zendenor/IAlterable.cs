using System;
using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
	/// Alterable item interface.
	/// </summary>
	public interface IAlterable : IItemComponent
	{
		/// <summary>
		/// Gets the alter list.
		/// </summary>
		/// <value>The alter list.</value>
		IList<IAlter> AlterList { get; }

		/// <summary>
		/// Gets the alter of a given type.
		/// </summary>
		/// <returns>The alter.</returns>
		/// <param name="type">Type.</param>
		IAlter GetAlter(string type);

		/// <summary>
		/// Adds an alter.
		/// </summary>
		/// <param name="alter">Alter.</param>
		void AddAlter(IAlter alter);

		/// <summary>
		/// Adds an alter for a given duration.
		/// </summary>
		/// <param name="alter">Alter.</param>
		/// <param name="duration">Duration.</param>
		void AddAlter(IAlter alter, float duration);

		/// <summary>
		/// Removes an alter.
		/// </summary>
		/// <param name="alter">Alter.</param>
		void RemoveAlter(IAlter alter);

		/// <summary>
		/// Removes all alters.
		/// </summary>
		void RemoveAllAlters();
	}
}
