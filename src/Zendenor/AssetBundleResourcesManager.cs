/*
 * Loads single assets out of asset bundle files and caches them by the path followed by the asset
 * name, so a repeated Load returns the cached object without touching the file. On a miss, Load
 * opens the bundle, takes one asset out and closes the bundle again. Only non-null results are
 * cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zendenor
{
	public class AssetBundleResourcesManager : IResourcesManager
	{
		private IDictionary<string, UnityEngine.Object> ressources;

		public AssetBundleResourcesManager()
		{
			ressources = new Dictionary<string, UnityEngine.Object>();
		}

		public UnityEngine.Object Load(string path, string name)
		{
			var key = path + name;

			if (ressources.ContainsKey(key))
			{
				return ressources[key];
			}

			// Each miss opens the file again, because LoadFromAssetBundle always unloads the
			// bundle before it returns.
			var bundle = AssetBundle.LoadFromFile(path);
			// A missing or unreadable bundle file gives no bundle, and so no asset.
			if (bundle == null)
			{
				return null;
			}

			var ressource = LoadFromAssetBundle(bundle, name);
			if (ressource != null)
			{
				ressources.Add(key, ressource);
				return ressource;
			}

			return null;
		}

		private UnityEngine.Object LoadFromAssetBundle(AssetBundle bundle, string name)
		{
			// A null or empty name takes the bundle's main asset instead of a named one.
			if (string.IsNullOrEmpty(name))
			{
				var bundleResource = bundle.mainAsset;
				// Unload(false) frees the bundle but keeps the asset taken from it alive.
				bundle.Unload(false);
				return bundleResource;
			}

			if (bundle.Contains(name))
			{
				var bundleResource = bundle.LoadAsset(name);
				bundle.Unload(false);

				return bundleResource;
			}

			// Unload(true) also drops every object loaded from this bundle, and null follows.
			bundle.Unload(true);
			return null;
		}

		/// <summary>
		/// Only forgets the cache entry found by reference; the asset itself stays loaded.
		/// </summary>
		public void Unload(UnityEngine.Object o)
		{
			var key = string.Empty;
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
				ressources.Remove(key);
			}
		}

		public void UnloadAll()
		{
			ressources.Clear();
		}
	}
}
