// Stand-in for DOTween (DG.Tweening): the settings, controls and shortcuts that the game calls.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Insert(s.Duration(), t);
            return s;
        }

        /// <summary>Starts with the tween appended or joined last.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Insert(s.LastAt, t);
            return s;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>
        /// This stub eases only plain tweens: a sequence never reads its ease, and Ease offers only
        /// Unset and InOutQuad. DOTween offers many eases and also eases a sequence's whole
        /// timeline.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnStart<T>(this T t, System.Action action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnComplete<T>(this T t, System.Action action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }

        /// <summary>Back to the start values, playing; without includeDelay the delay is skipped.</summary>
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            t.Rewind();
            if (!includeDelay) t.elapsed = t.delay;
            t.playing = true;
        }

        /// <summary>Jumps to the end, calling the callbacks on the way.</summary>
        public static void Complete(this Tween t) => t.Finish();

        public static bool IsPlaying(this Tween t) => t.playing && !t.complete && !t.killed;
    }

    public static class ShortcutExtensions
    {
        private static Tweener To(Transform target, float duration, System.Func<Vector3> from, System.Action<Vector3> set, Vector3 endValue) =>
            DOTween.Add(new Tweener(target, duration, () => { var start = from(); return t => set(Vector3.Lerp(start, endValue, t)); }));

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () => target.position, v => target.position = v, endValue);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () => target.localPosition, v => target.localPosition = v, endValue);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            Rotate(target, duration, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue);

        /// <summary>Each angle turns the short way round.</summary>
        private static Tweener Rotate(Transform target, float duration, System.Func<Vector3> from, System.Action<Vector3> set, Vector3 endValue) =>
            DOTween.Add(new Tweener(target, duration, () =>
            {
                var start = from();
                return t => set(new Vector3(Mathf.LerpAngle(start.x, endValue.x, t), Mathf.LerpAngle(start.y, endValue.y, t), Mathf.LerpAngle(start.z, endValue.z, t)));
            }));

        /// <summary>
        /// Here x and z are held at their start values on every step, which undoes any other motion
        /// on them during the tween. DOTween writes only y and leaves the current x and z.
        /// </summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, duration, () =>
            {
                var from = target.localPosition;
                return t => target.localPosition = new Vector3(from.x, Mathf.Lerp(from.y, endValue, t), from.z);
            }));

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            To(target, duration, () => target.localScale, v => target.localScale = v, Vector3.one * endValue);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, duration, () => { var from = target.alpha; return t => target.alpha = Mathf.Lerp(from, endValue, t); }));

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, duration, () =>
            {
                var from = target.anchoredPosition.x;
                return t => target.anchoredPosition = new Vector2(Mathf.Lerp(from, endValue, t), target.anchoredPosition.y);
            }));

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, duration, () => target.eulerAngles, v => target.eulerAngles = v, endValue);
    }
}
