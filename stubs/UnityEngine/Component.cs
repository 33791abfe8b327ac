// Stand-in for the Unity engine (UnityEngine): Component, Behaviour and MonoBehaviour (Invoke by method name,
// coroutines over IEnumerator); the frame loop in Engine.cs calls their Awake, OnEnable, Start, Update,
// OnDisable and OnDestroy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject_;

        public GameObject gameObject => gameObject_;
        public Transform transform => gameObject_.transform;
        public string tag { get => gameObject_.tag; set => gameObject_.tag = value; }
        public override string name { get => gameObject_.name; set => gameObject_.name = value; }

        public T GetComponent<T>() => gameObject_.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject_.GetComponent(type);
        public T[] GetComponents<T>() => gameObject_.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject_.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject_.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject_.SendMessage(methodName, value, options);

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

        public bool isActiveAndEnabled => enabledFlag && gameObject_.activeInHierarchy;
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
            coroutine.Advance();
            if (coroutine.done) coroutines.Remove(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.done = true;
            coroutines.Remove(routine);
        }

        public void StopCoroutine(IEnumerator routine) => StopCoroutine(coroutines.Find(c => c.routine == routine));

        public void StopAllCoroutines()
        {
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
        }

    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator routine;
        internal bool done;
        private float resumeAt;
        private Coroutine waitingFor;
        private bool ownsWaiting;
        internal int lastFrame = -1;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        /// <summary>Resumes the routine when what it waits for is over, at most once a frame.</summary>
        internal void Tick()
        {
            if (done || lastFrame == Time.frameCount) return;
            if (waitingFor != null)
            {
                if (ownsWaiting) waitingFor.Tick();
                if (!waitingFor.done) return;
            }
            if (Time.time >= resumeAt) Advance();
        }

        internal void Advance()
        {
            lastFrame = Time.frameCount;
            waitingFor = null;
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            ownsWaiting = routine.Current is IEnumerator;
            switch (routine.Current)
            {
                case WaitForSeconds wait: resumeAt = Time.time + wait.seconds; break;
                case Coroutine other: waitingFor = other; break;
                case IEnumerator nested:
                    waitingFor = new Coroutine(nested);
                    waitingFor.Advance();
                    break;
            }
        }
    }
}
