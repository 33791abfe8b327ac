// Stand-in for the Unity engine (UnityEngine): attributes and the engine's own components (Canvas, Animator).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DefaultExecutionOrder : Attribute
    {
        public DefaultExecutionOrder(int order) { this.order = order; }
        public int order { get; }
    }

    public class Canvas : Behaviour { }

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
    public static class SystemInfo
    {
        /// <summary>A stable id of this machine.</summary>
        public static string deviceUniqueIdentifier => System.Environment.MachineName.ToLowerInvariant();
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
    /// <summary>Plays and stops; nothing is drawn.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Layer names and their numbers: Unity's built-in ones, then each new name the next free number.</summary>
    public static class LayerMask
    {
        private static readonly System.Collections.Generic.List<string> names =
            new System.Collections.Generic.List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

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
    /// <summary>A portrait phone's screen.</summary>
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }
}
