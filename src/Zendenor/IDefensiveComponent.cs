using System;
using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
	/// Defensive component interface. A defensive component is a receiving component (<c>IReceiverComponent</c>).
    /// Primary defensive component of Enemy
	/// </summary>
	public interface IDefensiveComponent : IReceiverComponent, IItemComponent, ITagComponent
	{
		/// <summary>
		/// Occurs when on attacked.
		/// </summary>
        [Obsolete("Use OnReceived instead.")]
        event EventHandler<DefensiveComponentEventArgs> OnAttacked;

		/// <summary>
		/// Occurs when on destroyed.
		/// </summary>
        event EventHandler OnDestroyed;

		/// <summary>
		/// The current health. Use Amount property instead.
		/// </summary>
		[Obsolete("Use Amount instead.")]
		float Health { get; set; }

		/// <summary>
		/// The maximum health. Use the MinimumAmount and MaximumAmount property instead.
		/// </summary>
        [Obsolete("Use MinimumAmount and MaximumAmount instead.")]
        float MaxHealth { get; set; }
		/// <summary>
		/// Gets the impact points.
		/// </summary>
		/// <value>The impact points.</value>
        IList<UnityEngine.Transform> ImpactPoints { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="Zendenor.IDefensiveComponent"/> immune.
		/// </summary>
		/// <value><c>true</c> if invincibility; otherwise, <c>false</c>.</value>
		bool Invincibility { get; set; }

		/// <summary>
		/// Destroy this instance.
		/// </summary>
        void Destroy();
	}
}
