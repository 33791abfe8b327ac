// Stand-in for Zenject: a dependency container with bindings (single, instance, id), constructor, [Inject]
// field (a base class's private ones too) and [Inject] method injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Parameter)]
    public class InjectAttribute : Attribute
    {
        public object Id { get; set; }
        public bool Optional { get; set; }
    }

    public class ZenjectException : Exception
    {
        public ZenjectException(string message) : base(message) { }
    }

    public class DiContainer
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private readonly DiContainer parent;
        private readonly Dictionary<(Type, object), List<Binding>> bindings = new Dictionary<(Type, object), List<Binding>>();
        private readonly HashSet<object> injected = new HashSet<object>(ReferenceEqualityComparer.Instance);

        public DiContainer(DiContainer parent = null)
        {
            this.parent = parent;
            Bind<DiContainer>().FromInstance(this);
        }

        internal class Binding
        {
            public Type concrete;
            public object instance;
            public bool single;
            public bool nonLazy;
        }

        /// <summary>
        /// A Bind not followed by AsSingle or FromInstance adds no binding at all, whereas Zenject
        /// keeps it as a binding that makes a new instance on each resolve.
        /// </summary>
        public BindBuilder<T> Bind<T>() => new BindBuilder<T>(this, new[] { typeof(T) });

        /// <summary>Binds the type and each of its interfaces to one single instance.</summary>
        public BindBuilder<T> BindInterfacesAndSelfTo<T>() => new BindBuilder<T>(this, typeof(T).GetInterfaces().Prepend(typeof(T)).ToArray());

        internal void Add(Type[] contracts, object id, Binding binding)
        {
            foreach (var contract in contracts)
            {
                var key = (contract, id);
                if (!bindings.TryGetValue(key, out var list)) bindings[key] = list = new List<Binding>();
                list.Add(binding);
            }
        }

        public T Resolve<T>() => (T)Resolve(typeof(T), null, false);

        /// <summary>Creates what was bound NonLazy.</summary>
        internal void ResolveNonLazy()
        {
            foreach (var binding in bindings.Values.SelectMany(b => b).Where(b => b.nonLazy).Distinct().ToList()) Get(binding);
        }

        /// <summary>Every instance bound to the type in this container (not its parent).</summary>
        public List<T> ResolveAll<T>() =>
            bindings.TryGetValue((typeof(T), null), out var list) ? list.Select(b => (T)Get(b)).ToList() : new List<T>();

        private object Resolve(Type type, object id, bool optional)
        {
            // With several bindings for the same type and id, the first one added wins, whereas
            // Zenject throws when one match was expected and several were found.
            if (bindings.TryGetValue((type, id), out var list)) return Get(list[0]);
            if (parent != null) return parent.Resolve(type, id, optional);
            if (optional) return null;
            throw new ZenjectException("Unable to resolve " + type.Name + (id == null ? "" : " with id " + id));
        }

        /// <summary>An instance is injected before it is first handed out.</summary>
        private object Get(Binding binding)
        {
            if (binding.instance != null)
            {
                Inject(binding.instance);
                return binding.instance;
            }
            var created = Instantiate(binding.concrete);
            if (binding.single) binding.instance = created;
            return created;
        }

        /// <summary>Builds the type through its [Inject] constructor, else its longest one, then injects it.</summary>
        public object Instantiate(Type type)
        {
            var constructors = type.GetConstructors();
            var constructor = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectAttribute)))
                ?? constructors.OrderByDescending(c => c.GetParameters().Length).First();
            var created = constructor.Invoke(constructor.GetParameters().Select(ResolveParameter).ToArray());
            Inject(created);
            return created;
        }

        private object ResolveParameter(ParameterInfo parameter)
        {
            var inject = parameter.GetCustomAttribute<InjectAttribute>();
            // An unbound parameter that has a default value is passed null, which reflection turns
            // into the type's zero for a value type. It does not receive its declared default
            // value, which is what Zenject passes.
            return Resolve(parameter.ParameterType, inject?.Id, (inject?.Optional ?? false) || parameter.HasDefaultValue);
        }

        /// <summary>Fills the [Inject] fields, from the base class down, then calls the [Inject] methods; once an object.</summary>
        public void Inject(object target)
        {
            if (!injected.Add(target)) return;
            var types = new List<Type>();
            for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType) types.Insert(0, type);
            foreach (var field in types.SelectMany(t => t.GetFields(Members)))
            {
                var inject = field.GetCustomAttribute<InjectAttribute>();
                if (inject != null) field.SetValue(target, Resolve(field.FieldType, inject.Id, inject.Optional));
            }
            foreach (var method in types.SelectMany(t => t.GetMethods(Members)).Where(m => m.IsDefined(typeof(InjectAttribute))))
            {
                method.Invoke(target, method.GetParameters().Select(ResolveParameter).ToArray());
            }
        }

        /// <summary>Injects every script of the object and its children, inactive ones included.</summary>
        public void InjectGameObject(GameObject gameObject)
        {
            foreach (var script in gameObject.GetComponentsInChildren<MonoBehaviour>(true)) Inject(script);
        }

        /// <summary>A copy of the prefab, its scripts injected before they awake.</summary>
        public T InstantiatePrefabForComponent<T>(UnityEngine.Object prefab)
        {
            var original = prefab as GameObject ?? ((Component)prefab).gameObject;
            var wasActive = original.activeSelf;
            original.SetActive(false);
            var copy = UnityEngine.Object.Instantiate(original);
            original.SetActive(wasActive);
            InjectGameObject(copy);
            copy.SetActive(wasActive);
            return copy.GetComponentInChildren<T>(true);
        }
    }

    public class BindBuilder<T>
    {
        private readonly DiContainer container;
        private readonly Type[] contracts;
        private readonly DiContainer.Binding binding = new DiContainer.Binding { concrete = typeof(T) };
        private object id;

        internal BindBuilder(DiContainer container, Type[] contracts)
        {
            this.container = container;
            this.contracts = contracts;
        }

        public BindBuilder<T> WithId(object value)
        {
            id = value;
            return this;
        }

        public BindBuilder<T> To<TConcrete>() where TConcrete : T
        {
            binding.concrete = typeof(TConcrete);
            return this;
        }

        public BindBuilder<T> AsSingle()
        {
            binding.single = true;
            container.Add(contracts, id, binding);
            return this;
        }

        /// <summary>Created as soon as the bindings are installed.</summary>
        public void NonLazy() => binding.nonLazy = true;

        public void FromInstance(T instance)
        {
            binding.instance = instance;
            container.Add(contracts, id, binding);
        }
    }
}
