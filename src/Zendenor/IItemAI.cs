using System;

namespace Zendenor
{
	/// <summary>
	/// Item AI interface.
	/// </summary>
	public interface IItemAI
	{
		/// <summary>
		/// Occurs when the AI has been initialized.
		/// </summary>
		event EventHandler OnInitialized;

		/// <summary>
		/// Gets a value indicating whether the AI is initialized.
		/// </summary>
		/// <value><c>true</c> if initialized; otherwise, <c>false</c>.</value>
		bool IsInitialized { get; }

		/// <summary>
		/// Initializes the AI.
		/// </summary>
		void InitAI();

		/// <summary>
		/// Starts the AI.
		/// </summary>
		void StartAI();

		/// <summary>
		/// Gets a cached item component of a given type.
		/// </summary>
		/// <returns>The cached item component.</returns>
		T GetCachedItemComponent<T>() where T : IItemComponent;
	}
}
