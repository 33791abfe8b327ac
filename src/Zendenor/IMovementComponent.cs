using System;
using UnityEngine;

namespace Zendenor
{
	/// <summary>
	/// Movement component interface.
	/// </summary>
	public interface IMovementComponent : IItemComponent, IAlterableComponent
	{
		/// <summary>
		/// Occurs when the movement started.
		/// </summary>
		event EventHandler OnMovementStarted;

		/// <summary>
		/// Occurs when the movement completed.
		/// </summary>
		event EventHandler OnMovementCompleted;

		/// <summary>
		/// Occurs when the movement ended.
		/// </summary>
		event EventHandler OnMovementEnded;

		/// <summary>
		/// Occurs when the movement speed changed.
		/// </summary>
		event EventHandler OnMovementSpeedChanged;

		/// <summary>
		/// Gets the position the movement started from.
		/// </summary>
		/// <value>From position.</value>
		Vector3 FromPosition { get; }

		/// <summary>
		/// Gets or sets the target.
		/// </summary>
		/// <value>The target.</value>
		MovementTarget Target { get; set; }

		/// <summary>
		/// Gets or sets the speed.
		/// </summary>
		/// <value>The speed.</value>
		float Speed { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance is moving.
		/// </summary>
		/// <value><c>true</c> if moving; otherwise, <c>false</c>.</value>
		bool IsMoving { get; }

		/// <summary>
		/// Start the movement.
		/// </summary>
		void Move();

		/// <summary>
		/// Stop the movement.
		/// </summary>
		void Stop();
	}
}
