using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine at time zero, with a fixed random seed.</summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(7);
    }

    public virtual void Dispose() => Engine.Reset();

    /// <summary>Starts the game as the host does: its scenes, its project context, then the Loading scene.</summary>
    protected static void StartGame()
    {
        Scenes.Register();
        Scenes.CreateProjectContext();
        UnityEngine.Analytics.Analytics.Calls.Clear();
        SceneManager.LoadScene("Loading");
        Engine.Run(0.5f);
    }

    protected static T Resolve<T>() => ProjectContext.Instance.Container.Resolve<T>();

    /// <summary>From the running scene's container.</summary>
    protected static T ResolveInScene<T>() => UnityEngine.Object.FindObjectOfType<SceneContext>().Container.Resolve<T>();

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>A GameObject with one component, whose fields are set before its Awake, as a scene would.</summary>
    protected static T Make<T>(string name, params (string field, object value)[] fields) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        var component = go.AddComponent<T>();
        foreach (var (field, value) in fields) component.SetField(field, value);
        go.SetActive(true);
        return component;
    }
}
