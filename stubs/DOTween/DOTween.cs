// Stand-in for DOTween (DG.Tweening): tweens and sequences that really interpolate over the engine's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { Fast }

    /// <summary>Unset is DOTween's default, OutQuad.</summary>
    public enum Ease { Unset, InOutQuad }

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        internal float delay, elapsed;
        internal bool playing = true, complete, killed, started;
        internal Ease ease;
        internal Action onStart, onComplete;

        /// <summary>The duration, without the delay.</summary>
        public abstract float Duration();

        /// <summary>Takes the start values the first time the tween runs.</summary>
        internal abstract void Begin();

        /// <summary>Sets the targets at position seconds from the start (0 to Duration).</summary>
        internal abstract void Goto(float position);

        internal abstract void Rewind();

        /// <summary>Moves on by dt; returns true when the tween has just completed.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return false;
            if (!started)
            {
                started = true;
                Begin();
                onStart?.Invoke();
            }
            var position = Math.Min(elapsed - delay, Duration());
            // Float sums can land a hair short of the end: that counts as the end.
            if (Duration() - position < 1e-4f) position = Duration();
            Goto(position);
            if (position < Duration()) return false;
            complete = true;
            playing = false;
            return true;
        }

        internal void Finish()
        {
            if (complete || killed) return;
            Advance(delay + Duration() - elapsed);
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<Action<float>> setup;
        private readonly float duration;
        private readonly UnityEngine.Object target;
        private Action<float> apply;

        /// <summary>setup takes the start values and returns what sets the target at a progress from 0 to 1.</summary>
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
        }

        internal bool TargetGone => !ReferenceEquals(target, null) && !target;
        public override float Duration() => duration;
        internal override void Begin() => apply = setup();
        internal override void Goto(float position) => apply(Eased(duration > 0 ? position / duration : 1));

        private float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        internal override void Rewind()
        {
            if (apply != null) Goto(0);
            elapsed = 0;
            complete = false;
        }
    }

    public class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        private float lastAt;

        public override float Duration() => items.Count == 0 ? 0 : items.Max(i => i.at + i.tween.delay + i.tween.Duration());

        internal void Insert(float at, Tween tween)
        {
            DOTween.tweens.Remove(tween);
            lastAt = at;
            items.Add((at, tween));
        }

        internal override void Begin() { }

        internal override void Goto(float position)
        {
            foreach (var (at, tween) in items)
            {
                if (position >= at && !tween.complete && tween.Advance(position - at - tween.elapsed)) tween.onComplete?.Invoke();
            }
        }

        internal override void Rewind()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].tween.Rewind();
            elapsed = 0;
            complete = false;
        }

        internal float LastAt => lastAt;
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() => Add(new Sequence());

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            Add(new Tweener(null, duration, () => { var from = getter(); return t => setter((int)Math.Round(from + (endValue - from) * t)); }));

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Called by the engine's frame loop with the frame's game time.</summary>
        internal static void Update(float deltaTime)
        {
            foreach (var tween in tweens.ToList())
            {
                if (tween is Tweener tweener && tweener.TargetGone) tween.killed = true;
                if (tween.killed) { tweens.Remove(tween); continue; }
                if (tween.playing && !tween.complete && tween.Advance(deltaTime)) tween.onComplete?.Invoke();
            }
        }

        internal static void Clear() => tweens.Clear();
    }
}
