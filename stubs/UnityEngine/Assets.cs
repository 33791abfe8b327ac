// Stand-in for the Unity engine (UnityEngine): Resources, read from a folder (Resources.Folder, set from the
// UNITY_RESOURCES environment variable, else "Resources" beside the program), and AssetBundle, whose file is
// the stand-in's own plain format: one asset a line, "name" or "name: text", the first line being the main asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public static class Resources
    {
        public static string Folder { get; set; } =
            Environment.GetEnvironmentVariable("UNITY_RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// An asset added through Engine.AddResource (loaded back in if it was unloaded), else a file of the folder by
        /// its path without extension: an image gives a Texture2D, any other a TextAsset.
        /// </summary>
        public static Object Load(string path)
        {
            if (assets.TryGetValue(path, out var added)) { added.isDestroyed = false; return added; }
            var directory = Path.Combine(Folder, Path.GetDirectoryName(path) ?? string.Empty);
            var file = Directory.Exists(directory)
                ? Directory.GetFiles(directory).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                : null;
            if (file == null) return null;
            var ext = Path.GetExtension(file).ToLowerInvariant();
            Object asset = ext == ".png" || ext == ".jpg" ? new Texture2D() : new TextAsset(File.ReadAllText(file));
            asset.name = Path.GetFileName(path);
            return asset;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        /// <summary>An unloaded asset is gone: it compares equal to null.</summary>
        public static void UnloadAsset(Object assetToUnload) => assetToUnload.isDestroyed = true;
    }

    public class AssetBundle : Object
    {
        private readonly List<Object> assets = new List<Object>();
        private readonly List<Object> loaded = new List<Object>();

        /// <summary>Null, with an error logged, when the file is missing.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            var bundle = new AssetBundle { name = Path.GetFileName(path) };
            foreach (var line in File.ReadAllLines(path).Where(l => l.Trim().Length > 0))
            {
                var parts = line.Split(new[] { ':' }, 2);
                bundle.assets.Add(new TextAsset(parts.Length > 1 ? parts[1].Trim() : string.Empty) { name = parts[0].Trim() });
            }
            return bundle;
        }

        public Object mainAsset => Keep(assets.FirstOrDefault());
        public bool Contains(string name) => assets.Any(a => a.name == name);
        public Object LoadAsset(string name) => Keep(assets.FirstOrDefault(a => a.name == name));

        /// <summary>With unloadAllLoadedObjects, the assets already loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var asset in loaded) asset.isDestroyed = true;
            isDestroyed = true;
        }

        private Object Keep(Object asset)
        {
            if (asset != null) loaded.Add(asset);
            return asset;
        }
    }
}
