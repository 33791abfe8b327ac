// Stand-in for the Unity engine (UnityEngine): attributes and the engine's own components (Canvas, Animator).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
        public readonly string tooltip;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DefaultExecutionOrder : Attribute
    {
        public DefaultExecutionOrder(int order) { this.order = order; }
        public int order { get; }
    }

    public class Canvas : Behaviour { }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public static class ColorUtility
    {
        /// <summary>Reads "#RRGGBB" or "#RRGGBBAA"; false, and the colour unchanged, for anything else.</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = Color.white;
            // Unity also reads the short forms #RGB and #RGBA and colour names such as red; this
            // stub returns false for them.
            if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9) ||
                !uint.TryParse(htmlString.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out var value))
            {
                return false;
            }
            if (htmlString.Length == 7) value = (value << 8) | 0xFF;
            color = new Color((value >> 24) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
            return true;
        }
    }

    /// <summary>Plays states by name; a state's normalized time runs from 0 to 1 over one second.</summary>
    public class Animator : Behaviour
    {
        private string state;
        private float startTime;

        public void Play(string stateName)
        {
            state = stateName;
            startTime = Time.time;
        }

        /// <summary>
        /// The layer index is ignored here, and the normalized time is the seconds since Play,
        /// whatever the clip's length. In Unity it is the share of the state's clip played so far
        /// on the layer asked for.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, Time.time - startTime);
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }
        public bool IsName(string name) => state == name;
    }
}

namespace UnityEngine
{
    /// <summary>The alpha of a group of UI elements.</summary>
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }
}

namespace UnityEngine
{
    /// <summary>Plays and stops, and keeps its particles' size and its emitter's radius; nothing is drawn.</summary>
    public class ParticleSystem : Component
    {
        private float startSizeMultiplier = 1;
        private float radius = 1;

        public bool isPlaying { get; private set; }
        public MainModule main => new MainModule(this);
        public ShapeModule shape => new ShapeModule(this);

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public struct MainModule
        {
            private readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public float startSizeMultiplier { get => system.startSizeMultiplier; set => system.startSizeMultiplier = value; }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem system;
            internal ShapeModule(ParticleSystem system) { this.system = system; }
            public float radius { get => system.radius; set => system.radius = value; }
        }
    }

    /// <summary>Layer names and their numbers: Unity's built-in ones, then each new name the next free number.</summary>
    public static class LayerMask
    {
        private static readonly System.Collections.Generic.List<string> names =
            new System.Collections.Generic.List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>
        /// This stub adds an unknown name and gives it a new number, unlike Unity, which returns -1
        /// for a layer name that is not defined.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = typeof(T).Name };
    }

    public class AudioClip : Object
    {
        /// <summary>The stand-in's own way to make a clip: a named one, with no sound data.</summary>
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Prints what it plays and at which volume.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("[audio] " + name + " plays " + clip?.name + (loop ? " (loop)" : "") + " at volume " + volume.ToString("0.##"));
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1) =>
            Debug.Log("[audio] " + name + " plays " + oneShot.name + " at volume " + (volume * volumeScale).ToString("0.##"));

        public void Stop()
        {
            if (isPlaying) Debug.Log("[audio] " + name + " stops " + clip?.name);
            isPlaying = false;
        }

        public void Pause()
        {
            Debug.Log("[audio] " + name + " pauses");
            isPlaying = false;
        }

        public void UnPause()
        {
            Debug.Log("[audio] " + name + " resumes");
            isPlaying = true;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>The walkable surface of a level: building it records when it was built.</summary>
    public class NavMeshSurface : Behaviour
    {
        public int buildCount { get; private set; }

        public void BuildNavMesh()
        {
            buildCount++;
            Debug.Log("[navmesh] built for " + name);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }

        /// <summary>Nothing is drawn here, so the pointer is never over a UI element.</summary>
        public bool IsPointerOverGameObject() => false;
    }
}

namespace UnityEngine
{
    /// <summary>A portrait phone's screen, with no notch.</summary>
    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed here; Unity reports the pixels of the actual screen or window.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static Rect safeArea => new Rect(0, 0, width, height);
    }
}

namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x, y, width, height;

        public override string ToString() =>
            string.Format(System.Globalization.CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
    }

    /// <summary>Unity's six quality levels, from Very Low (0) to Ultra (5); the game starts at High (3).</summary>
    public static class QualitySettings
    {
        private static int level = 3;

        public static int GetQualityLevel() => level;
        public static void IncreaseLevel() => level = Mathf.Min(level + 1, 5);
        public static void DecreaseLevel() => level = Mathf.Max(level - 1, 0);
    }

    /// <summary>Kept in a JSON file: PlayerPrefs.json beside the program, or the file UNITY_PLAYER_PREFS names.</summary>
    public static class PlayerPrefs
    {
        public static string FilePath { get; set; } =
            System.Environment.GetEnvironmentVariable("UNITY_PLAYER_PREFS") ?? System.IO.Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.json");

        private static System.Collections.Generic.Dictionary<string, string> Read() => System.IO.File.Exists(FilePath)
            ? Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(System.IO.File.ReadAllText(FilePath))
            : new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Each change is written to the file at once here, where Unity keeps changes in memory
        /// until PlayerPrefs.Save or the application quits.
        /// </summary>
        private static void Write(System.Action<System.Collections.Generic.Dictionary<string, string>> change)
        {
            var prefs = Read();
            change(prefs);
            System.IO.File.WriteAllText(FilePath, Newtonsoft.Json.JsonConvert.SerializeObject(prefs));
        }

        public static string GetString(string key, string defaultValue = "") => Read().TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetString(string key, string value) => Write(prefs => prefs[key] = value);
        public static void DeleteKey(string key) => Write(prefs => prefs.Remove(key));
    }
}
