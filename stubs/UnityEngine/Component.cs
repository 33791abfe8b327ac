// Stand-in for the Unity engine (UnityEngine): Component, Behaviour and MonoBehaviour (Invoke by method name,
// coroutines over IEnumerator); the frame loop in Engine.cs calls their Awake, OnEnable, Start, Update,
// OnDisable and OnDestroy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject_;

        public GameObject gameObject => gameObject_;
        public Transform transform => gameObject_.transform;
        public override string name { get => gameObject_.name; set => gameObject_.name = value; }

        public T GetComponent<T>() => gameObject_.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject_.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject_.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject_.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName, SendMessageOptions options) => gameObject_.SendMessage(methodName, options);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (gameObject_ != null && gameObject_.activeInHierarchy && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<(string method, float due)> invokes = new List<(string, float)>();
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Calls the method by name after time seconds of game time.</summary>
        public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time));

        public void CancelInvoke() => invokes.Clear();

        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        /// <summary>Runs the routine at once up to its first yield, then once a frame after Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Tick();
            if (coroutine.done) coroutines.Remove(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }

        public void StopAllCoroutines()
        {
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
        }

    }

    /// <summary>A routine that runs on at each frame after Update, whatever it yields.</summary>
    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal bool done;
        private int lastFrame = -1;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        /// <summary>Runs the routine to its next yield, at most once a frame.</summary>
        internal void Tick()
        {
            if (done || lastFrame == Time.frameCount) return;
            lastFrame = Time.frameCount;
            done = !routine.MoveNext();
        }
    }
}
