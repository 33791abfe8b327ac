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
