using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine at time zero, with a fixed random seed.</summary>
public abstract class EngineTest : IDisposable
{
    private readonly string prefs = System.IO.Path.GetTempFileName();

    protected EngineTest()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        PlayerPrefs.FilePath = prefs;
        System.IO.File.WriteAllText(prefs, "{}");
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        System.IO.File.Delete(prefs);
    }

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

    /// <summary>The component of the scene's object of that name, active or not.</summary>
    protected static T Find<T>(string name) where T : Component =>
        SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(r => r.GetComponentsInChildren<T>(true)).First(c => c.name == name);

    /// <summary>Input lines, as the host reads them.</summary>
    protected static void Play(params string[] lines)
    {
        foreach (var line in lines) Program.Execute(line);
    }

    /// <summary>What the lines print.</summary>
    protected static string Output(params string[] lines) => Capture(() => Play(lines));

    /// <summary>What the action prints.</summary>
    protected static string Capture(Action action)
    {
        var output = new System.IO.StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        try { action(); }
        finally { System.Console.SetOut(console); }
        return output.ToString();
    }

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
