/*
 * Loads assets from Unity Resources and caches them by the concatenated path and name, so repeated
 * loads return the same object. Unload and UnloadAll release the assets through
 * Resources.UnloadAsset and drop them from the cache.
 */
using System.Collections.Generic;

namespace Zendenor
{
	public class UnityResourcesManager : IResourcesManager
	{
		private IDictionary<string, UnityEngine.Object> ressources;

		public UnityResourcesManager()
		{
			ressources = new Dictionary<string, UnityEngine.Object>();
		}

		public UnityEngine.Object Load(string path, string name)
		{
			// No separator is added, so Load("UI/", "Button") loads and caches "UI/Button".
			var key = path + name;

			if (ressources.ContainsKey(key))
			{
				return ressources[key];
			}

			var ressource = UnityEngine.Resources.Load(path + name);
			if (ressource != null)
			{
				ressources.Add(key, ressource);
				return ressource;
			}

			return null;
		}

		public void Unload(UnityEngine.Object o)
		{
			var key = string.Empty;
			// Linear search by reference; an asset not in the cache is neither unloaded nor
			// removed.
			foreach (var item in ressources)
			{
				if (item.Value == o)
				{
					key = item.Key;
					break;
				}
			}

			if (key.Length > 0)
			{
				UnityEngine.Resources.UnloadAsset(o);
				ressources.Remove(key);
			}
		}

		/// <summary>
		/// The cache is cleared too, so later Load calls load the assets again.
		/// </summary>
		public void UnloadAll()
		{
			foreach (var item in ressources)
			{
				UnityEngine.Resources.UnloadAsset(item.Value);
			}
			ressources.Clear();
		}
	}
}
