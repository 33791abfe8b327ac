// Stand-in for Zenject: signals (Fire calls each handler added with +=, in order; -= removes one), commands
// (Fire runs the command's own Execute) and factories (Create injects a new instance or prefab copy).
using System;
using System.Collections.Generic;

namespace Zenject
{
    public abstract class SignalBase<THandler> where THandler : Delegate
    {
        protected readonly List<THandler> handlers = new List<THandler>();

        internal void Add(THandler handler) => handlers.Add(handler);
        internal void Remove(THandler handler) => handlers.Remove(handler);
    }

    public abstract class Signal<TDerived> : SignalBase<Action> where TDerived : Signal<TDerived>
    {
        public void Fire() { foreach (var h in handlers.ToArray()) h(); }
        public static TDerived operator +(Signal<TDerived> s, Action h) { s.Add(h); return (TDerived)s; }
        public static TDerived operator -(Signal<TDerived> s, Action h) { s.Remove(h); return (TDerived)s; }
    }

    public abstract class Signal<T1, TDerived> : SignalBase<Action<T1>> where TDerived : Signal<T1, TDerived>
    {
        public void Fire(T1 a) { foreach (var h in handlers.ToArray()) h(a); }
        public static TDerived operator +(Signal<T1, TDerived> s, Action<T1> h) { s.Add(h); return (TDerived)s; }
        public static TDerived operator -(Signal<T1, TDerived> s, Action<T1> h) { s.Remove(h); return (TDerived)s; }
    }

    public abstract class Signal<T1, T2, TDerived> : SignalBase<Action<T1, T2>> where TDerived : Signal<T1, T2, TDerived>
    {
        public void Fire(T1 a, T2 b) { foreach (var h in handlers.ToArray()) h(a, b); }
        public static TDerived operator +(Signal<T1, T2, TDerived> s, Action<T1, T2> h) { s.Add(h); return (TDerived)s; }
        public static TDerived operator -(Signal<T1, T2, TDerived> s, Action<T1, T2> h) { s.Remove(h); return (TDerived)s; }
    }

    public abstract class Signal<T1, T2, T3, T4, TDerived> : SignalBase<Action<T1, T2, T3, T4>> where TDerived : Signal<T1, T2, T3, T4, TDerived>
    {
        public void Fire(T1 a, T2 b, T3 c, T4 d) { foreach (var h in handlers.ToArray()) h(a, b, c, d); }
        public static TDerived operator +(Signal<T1, T2, T3, T4, TDerived> s, Action<T1, T2, T3, T4> h) { s.Add(h); return (TDerived)s; }
        public static TDerived operator -(Signal<T1, T2, T3, T4, TDerived> s, Action<T1, T2, T3, T4> h) { s.Remove(h); return (TDerived)s; }
    }
}

namespace Zenject
{
    public abstract class Command
    {
        public void Fire() => Execute();
        protected abstract void Execute();
    }

    public abstract class Command<T1>
    {
        public void Fire(T1 a) => Execute(a);
        protected abstract void Execute(T1 a);
    }

    public abstract class Command<T1, T2, T3>
    {
        public void Fire(T1 a, T2 b, T3 c) => Execute(a, b, c);
        protected abstract void Execute(T1 a, T2 b, T3 c);
    }
}

namespace Zenject
{
    /// <summary>Creates copies of the prefab bound to it, their scripts injected.</summary>
    public class Factory<T>
    {
        [Inject] private DiContainer container;
        internal UnityEngine.Object prefab;

        public T Create() => container.InstantiatePrefabForComponent<T>(prefab);
    }

    public static class FactoryBindings
    {
        public static FactoryBinder<T, TFactory> BindFactory<T, TFactory>(this DiContainer container) where TFactory : Factory<T> =>
            new FactoryBinder<T, TFactory>(container);
    }

    public class FactoryBinder<T, TFactory> where TFactory : Factory<T>
    {
        private readonly DiContainer container;

        internal FactoryBinder(DiContainer container) { this.container = container; }

        /// <summary>The factory's Create copies the prefab and returns its component.</summary>
        public void FromComponentInNewPrefab(UnityEngine.Object prefab)
        {
            var factory = (TFactory)container.Instantiate(typeof(TFactory));
            factory.prefab = prefab;
            container.Bind<TFactory>().FromInstance(factory);
        }
    }
}
