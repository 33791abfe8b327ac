using UnityEngine;

namespace Zendenor
{
	/// <summary>
	/// Ownable component interface.
	/// </summary>
	public interface IOwnableComponent
	{
		/// <summary>
		/// Gets the owner.
		/// </summary>
		/// <value>The owner.</value>
		IItemComponent Owner{ get; }

		/// <summary>
		/// Sets the owner.
		/// </summary>
		/// <param name="owner">Owner.</param>
		void SetOwner(IItemComponent owner);
	}
}
