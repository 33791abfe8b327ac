using UnityEngine;

namespace Zendenor
{
	/// <summary>
	/// Item component interface.
	/// </summary>
	public interface IItemComponent
	{
		/// <summary>
		/// Gets the game object holding the component.
		/// </summary>
		/// <value>The game object.</value>
		GameObject gameObject { get; }

		/// <summary>
		/// Gets or sets a value indicating whether this component is active.
		/// </summary>
		/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
		bool IsActive { get; set; }

		/// <summary>
		/// Reset the component.
		/// </summary>
		void Reset();
	}
}
