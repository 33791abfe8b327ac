// Stand-in for Zenject: installers, and the project and scene contexts that run them, inject the scene's
// scripts, call IInitializable.Initialize, ITickable.Tick each frame and IDisposable.Dispose when the
// scene goes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public interface IInitializable
    {
        void Initialize();
    }

    public interface ITickable
    {
        void Tick();
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        public DiContainer Container { get; internal set; }
        public abstract void InstallBindings();
    }

    public abstract class Context : MonoBehaviour
    {
        public List<MonoInstaller> installers = new List<MonoInstaller>();
        private List<ITickable> tickables = new List<ITickable>();
        private bool initialized;

        public DiContainer Container { get; private set; }

        protected abstract DiContainer ParentContainer { get; }

        /// <summary>The objects whose scripts this context injects.</summary>
        protected abstract IEnumerable<GameObject> Roots();

        /// <summary>Installs the bindings and injects the scripts.</summary>
        protected void Run()
        {
            Container = new DiContainer(ParentContainer);
            foreach (var installer in installers)
            {
                installer.Container = Container;
                installer.InstallBindings();
            }
            foreach (var root in Roots().ToList()) Container.InjectGameObject(root);
            Container.ResolveNonLazy();
            tickables = Container.ResolveAll<ITickable>();
        }

        private void Start()
        {
            if (initialized) return;
            initialized = true;
            foreach (var initializable in Container.ResolveAll<IInitializable>()) initializable.Initialize();
        }

        private void Update()
        {
            foreach (var tickable in tickables) tickable.Tick();
        }

        private void OnDestroy()
        {
            foreach (var disposable in Container?.ResolveAll<IDisposable>() ?? new List<IDisposable>()) disposable.Dispose();
        }
    }

    /// <summary>The context of the whole game, kept across scenes; the scene contexts' parent.</summary>
    public class ProjectContext : Context
    {
        public static ProjectContext Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            Run();
        }

        protected override DiContainer ParentContainer => null;
        protected override IEnumerable<GameObject> Roots() => new[] { gameObject };
    }

    /// <summary>The context of one scene: it awakes first and injects every object of the scene.</summary>
    [DefaultExecutionOrder(-9999)]
    public class SceneContext : Context
    {
        private void Awake() => Run();

        protected override DiContainer ParentContainer => ProjectContext.Instance?.Container;
        protected override IEnumerable<GameObject> Roots() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
    }
}
