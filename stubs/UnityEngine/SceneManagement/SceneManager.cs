// Stand-in for the Unity engine (UnityEngine.SceneManagement): a scene is the builder the host registered
// under its name; loading one destroys every object not kept with DontDestroyOnLoad and runs the builder;
// the objects it builds awake once it is done, in their scripts' execution order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        /// <summary>The root objects of the scene: all but those kept with DontDestroyOnLoad.</summary>
        public GameObject[] GetRootGameObjects() =>
            Engine.objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToArray();
    }

    public static class SceneManager
    {
        /// <summary>The stand-in's own entry: the host registers one builder a scene name.</summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        private static Scene active;
        private static string pending;

        public static Scene GetActiveScene() => active;

        /// <summary>Loaded at the end of the current frame, or at the start of the next one.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void Reset()
        {
            pending = null;
            active = default;
        }

        internal static void ProcessPendingLoad()
        {
            if (pending == null) return;
            var sceneName = pending;
            pending = null;
            if (!Builders.TryGetValue(sceneName, out var builder))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (var go in Engine.objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList()) Engine.DestroyNow(go);
            active.name = sceneName;
            Engine.loading = true;
            try { builder(); }
            finally { Engine.loading = false; }
            Engine.AwakeScene(active.GetRootGameObjects());
        }
    }
}
