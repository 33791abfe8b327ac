/*
 * Pools Unity objects made through an instancier. Ready instances wait in a queue; Spawn takes one
 * out, activates it and records it as spawned; Recycle returns it to the queue in its default
 * active state. When the queue is empty, AllocationAmount new instances are made, and a positive
 * LimitAmount caps how many may be spawned at once. Spawned objects receive OnSpawned and
 * OnRecycled messages on their GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zendenor
{
	public class PrefabsPool<T> : IPrefabsPool<T> where T : UnityEngine.Object
	{
		/// <summary>
		/// Instances ready to spawn, in the order they were made or returned.
		/// </summary>
		private Queue<T> instancesPool;

		private IGameObjectInstancier<T> objectInstancier;

		private readonly IList<T> spawnedInstances;
		/// <summary>
		/// Instances returned and not spawned since; each one is also in instancesPool.
		/// </summary>
		private readonly IList<T> recycledInstances;

		private bool defaultActiveStatus;

		/// <summary>
		/// Batch size made when the queue runs dry; 1 unless changed.
		/// </summary>
		public int AllocationAmount { get; set; }
		/// <summary>
		/// Cap on the number spawned at once; 0 or less means no cap.
		/// </summary>
		public int LimitAmount { get; set; }

		public IList<T> SpawnedInstances
		{
			get { return this.spawnedInstances; }
		}

		public IList<T> RecycledInstances
		{
			get { return this.recycledInstances; }
		}

		/// <summary>
		/// Raised by the spawn that brings the spawned count up to LimitAmount.
		/// </summary>
		public event EventHandler LimitReached;

		public PrefabsPool(IGameObjectInstancier<T> objectInstancier, int preloadAmount, bool defaultActiveStatus)
		{
			this.objectInstancier = objectInstancier;
			this.defaultActiveStatus = defaultActiveStatus;
			AllocationAmount = 1;
			LimitAmount = 0;

			// preloadAmount sets both the first batch and the starting capacity of the
			// collections.
			instancesPool = new Queue<T>(preloadAmount);

			spawnedInstances = new List<T>(preloadAmount);
			recycledInstances = new List<T>(preloadAmount);

			LoadInstances(preloadAmount);
		}

		/// <summary>
		/// The finalizer destroys whatever the pool still holds.
		/// </summary>
		~PrefabsPool()
		{
			DestroyAll();
		}

		private void LoadInstances(int count)
		{
			for (int i = 0; i < count; i++)
			{
				// Each new instance takes the default active state before it waits in the queue.
				var instance = objectInstancier.Instantiate();
				SetObjectActive(instance, defaultActiveStatus);
				instancesPool.Enqueue(instance);
			}
		}

		/// <summary>
		/// Same as Spawn plus set the position and the rotation of the object
		/// </summary>
		/// <param name="position">World position</param>
		/// <param name="rotation">World rotation</param>
		/// <returns>The object instantiate.</returns>
		public T Spawn(Vector3 position, Quaternion rotation)
		{
			// With LimitAmount 3, the third spawn raises LimitReached, and a fourth gets null
			// until one is recycled.
			if (LimitAmount > 0 && SpawnedInstances.Count >= LimitAmount)
			{
				return null;
			}

			if (instancesPool.Count == 0)
			{
				LoadInstances(AllocationAmount);
			}

			var instance = instancesPool.Dequeue();

			if (instance is GameObject)
			{
				var gameObject = instance as GameObject;
				gameObject.transform.position = position;
				gameObject.transform.rotation = rotation;
			}
			else if (instance is Component)
			{
				var component = instance as Component;
				component.transform.position = position;
				component.transform.rotation = rotation;
			}
			else
			{
				// Only GameObjects and Components have a transform to place.
				throw new Exception("Unable to set the position and rotation of an object of type " + instance.GetType());
			}

			// The object is placed before it turns active.
			SetObjectActive(instance, true);

			this.spawnedInstances.Add(instance);
			this.recycledInstances.Remove(instance);

			if(LimitReached != null && LimitAmount > 0 && SpawnedInstances.Count >= LimitAmount)
			{
				LimitReached(this, EventArgs.Empty);
			}

			BroadcastObjectMessage(instance, "OnSpawned");

			return instance;
		}

		public T Spawn()
		{
			if (LimitAmount > 0 && SpawnedInstances.Count >= LimitAmount)
			{
				return null;
			}

			if (instancesPool.Count == 0)
			{
				LoadInstances(AllocationAmount);
			}

			var instance = instancesPool.Dequeue();
			SetObjectActive(instance, true);

			this.spawnedInstances.Add(instance);
			this.recycledInstances.Remove(instance);

			if (LimitReached != null && LimitAmount > 0 && SpawnedInstances.Count >= LimitAmount)
			{
				LimitReached(this, EventArgs.Empty);
			}

			BroadcastObjectMessage(instance, "OnSpawned");

			return instance;
		}

		/// <summary>
		/// A Component is switched through its whole GameObject; null and other types are left
		/// alone.
		/// </summary>
		private void SetObjectActive(T objectInstance, bool value)
		{
			if (objectInstance != null)
			{
				if (objectInstance is GameObject)
				{
					(objectInstance as GameObject).SetActive(value);
				}
				else if (objectInstance is Component)
				{
					(objectInstance as Component).gameObject.SetActive(value);
				}
			}
		}

		/// <summary>
		/// Sends to the GameObject, or through the component to its GameObject; DontRequireReceiver
		/// means a missing handler raises no error.
		/// </summary>
		private void BroadcastObjectMessage(T objectInstance, string message)
		{
			if (objectInstance != null)
			{
				if (objectInstance is GameObject)
				{
					(objectInstance as GameObject).SendMessage(message, SendMessageOptions.DontRequireReceiver);
				}
				else if (objectInstance is Component)
				{
					(objectInstance as Component).SendMessage(message, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		private void RecycleAndReEnqueue(T instance)
		{
			instancesPool.Enqueue(instance);
			this.recycledInstances.Add(instance);

			// OnRecycled goes out before the active state is reset, so handlers still see the
			// object in its spawned state.
			BroadcastObjectMessage(instance, "OnRecycled");
			SetObjectActive(instance, defaultActiveStatus);
		}

		public bool Recycle(T instance)
		{
			// Only an instance this pool lists as spawned is taken back, so a second Recycle of
			// the same object returns false and cannot queue it twice.
			if (this.spawnedInstances.Remove(instance))
			{
				RecycleAndReEnqueue(instance);
				return true;
			}

			return false;
		}

		public void RecycleAll()
		{
			var count = this.spawnedInstances.Count;
			for (int i = 0; i < count; i++)
			{
				// Entries destroyed from outside compare equal to null and are skipped; the list
				// is cleared afterwards.
				if (spawnedInstances[i] != null)
				{
					RecycleAndReEnqueue(spawnedInstances[i]);
				}
			}

			this.spawnedInstances.Clear();
		}

		public void DestroyAll()
		{
			// Queued and spawned instances are destroyed; recycled ones are already in the queue,
			// so none is destroyed twice.
			foreach (var item in instancesPool)
			{
				if (item != null)
				{
					objectInstancier.Destroy(item);
				}
			}

			var count = this.spawnedInstances.Count;
			for (int i = 0; i < count; i++)
			{
				if (spawnedInstances[i] != null)
				{
					objectInstancier.Destroy(spawnedInstances[i]);
				}
			}

			instancesPool.Clear();
			this.spawnedInstances.Clear();
			this.recycledInstances.Clear();
		}
	}
}
