using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zendenor
{
	/// <summary>
	/// Prefabs pool interface.
	/// </summary>
	public interface IPrefabsPool<T>
	{
		/// <summary>
		/// Occurs when the pool limit has been reached.
		/// </summary>
		event EventHandler LimitReached;

		/// <summary>
		/// Gets or sets the allocation amount.
		/// </summary>
		/// <value>The allocation amount.</value>
		int AllocationAmount { get; set; }

		/// <summary>
		/// Gets or sets the limit amount.
		/// </summary>
		/// <value>The limit amount.</value>
		int LimitAmount { get; set; }

		/// <summary>
		/// Gets the spawned instances.
		/// </summary>
		/// <value>The spawned instances.</value>
		IList<T> SpawnedInstances { get; }

		/// <summary>
		/// Gets the recycled instances.
		/// </summary>
		/// <value>The recycled instances.</value>
		IList<T> RecycledInstances { get; }

		/// <summary>
		/// Spawn an instance at a given position and rotation.
		/// </summary>
		/// <param name="position">Position.</param>
		/// <param name="rotation">Rotation.</param>
		T Spawn(Vector3 position, Quaternion rotation);

		/// <summary>
		/// Spawn an instance.
		/// </summary>
		T Spawn();

		/// <summary>
		/// Recycle the specified instance.
		/// </summary>
		/// <param name="instance">Instance.</param>
		bool Recycle(T instance);

		/// <summary>
		/// Recycles all instances.
		/// </summary>
		void RecycleAll();

		/// <summary>
		/// Destroys all instances.
		/// </summary>
		void DestroyAll();
	}
}
