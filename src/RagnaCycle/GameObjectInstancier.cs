/*
 * Wraps one prefab and a Zenject container, so callers of the interface can create injected copies
 * of the prefab and destroy them.
 */
using UnityEngine;
using Zendenor;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Makes copies of a prefab through the container, so their scripts get their injections.
	/// </summary>
	public class GameObjectInstancier : IGameObjectInstancier<GameObject>
	{
		private readonly DiContainer container;

		public GameObjectInstancier(DiContainer container, GameObject original)
		{
			this.container = container;
			Original = original;
		}

		public GameObject Original { get; private set; }

		public GameObject Instantiate()
		{
			// Instantiating through the container injects the copy's scripts. Every GameObject has
			// a Transform, so asking for that component works for any prefab.
			return container.InstantiatePrefabForComponent<Transform>(Original).gameObject;
		}

		public GameObject Instantiate(Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public void Destroy(GameObject obj)
		{
			// Unity removes the object at the end of the frame, not at once.
			Object.Destroy(obj);
		}
	}
}
