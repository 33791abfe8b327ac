// Stand-in for UniRx, built on System.Reactive: ReactiveProperty (Subscribe gives the current value, then each
// change) and AddTo (the subscription ends when the object is destroyed).
using System;
using System.Reactive.Subjects;
using UnityEngine;

namespace UniRx
{
    public class ReactiveProperty<T> : IObservable<T>, IDisposable
    {
        private readonly BehaviorSubject<T> subject;

        public ReactiveProperty() : this(default) { }
        public ReactiveProperty(T initialValue) { subject = new BehaviorSubject<T>(initialValue); }

        /// <summary>Setting an equal value notifies nobody.</summary>
        public T Value
        {
            get => subject.Value;
            set { if (!Equals(subject.Value, value)) subject.OnNext(value); }
        }

        public IDisposable Subscribe(IObserver<T> observer) => subject.Subscribe(observer);
        public IDisposable Subscribe(Action<T> onNext) => subject.Subscribe(onNext);

        public void Dispose()
        {
            subject.OnCompleted();
            subject.Dispose();
        }

        public override string ToString() => Value?.ToString();
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            var trigger = component.gameObject.GetComponent<DisposeOnDestroy>() ?? component.gameObject.AddComponent<DisposeOnDestroy>();
            trigger.disposables.Add(disposable);
            return disposable;
        }
    }

    /// <summary>Added by AddTo: disposes what was added to its object when the object is destroyed.</summary>
    public class DisposeOnDestroy : MonoBehaviour
    {
        internal readonly System.Collections.Generic.List<IDisposable> disposables = new System.Collections.Generic.List<IDisposable>();

        private void OnDestroy()
        {
            foreach (var d in disposables) d.Dispose();
        }
    }
}
