/*
 * Unity component that makes one child instance of each listed prefab, once, and hands them out by
 * index or at random. The instances sit at the component's local origin and share the active state
 * set in the inspector. When dontDestroyOnLoad is set, they go with this object across scene
 * loads.
 */
using System;
using UnityEngine;

namespace Zendenor 
{
	public class PrefabInstancier : MonoBehaviour
	{
		public GameObject[] prefabsToInstanciate;

		public bool dontDestroyOnLoad;
		public bool active;

		private bool isInstancied;

		private GameObject[] prefabInstances;

		public GameObject GetInstance(int index)
		{
			if (0 <= index && index < prefabsToInstanciate.Length)
			{
				// Creates the instances here too in case this runs before Awake; the isInstancied
				// flag keeps this to one time.
				InstanciatePrefabs();
				return prefabInstances[index];
			}

			throw new System.Exception("Prefab instance not found");
		}

		public GameObject GetRandomInstance()
		{
			// The integer Range excludes its upper bound, so the index is valid unless the array
			// is empty, in which case GetInstance throws.
			var index = UnityEngine.Random.Range(0, prefabsToInstanciate.Length);
			return GetInstance(index);
		}

		private void Awake()
		{
			if (dontDestroyOnLoad)
			{
				DontDestroyOnLoad(gameObject);
			}

			InstanciatePrefabs();
		}

		private void InstanciatePrefabs()
		{
			if (!isInstancied)
			{
				var length = prefabsToInstanciate.Length;
				prefabInstances = new GameObject[length];

				for (int i = 0; i < length; i++)
				{
					prefabInstances[i] = Instantiate(prefabsToInstanciate[i]) as GameObject;
					prefabInstances[i].SetActive(active);
					// The prefab "Coin" at index 2 becomes "CoinPrefabInstance_2".
					prefabInstances[i].name = prefabsToInstanciate[i].name + "PrefabInstance_" + i;
					prefabInstances[i].transform.parent = transform;
					prefabInstances[i].transform.localPosition = Vector3.zero;
				}

				isInstancied = true;
			}
		}
	}
}
