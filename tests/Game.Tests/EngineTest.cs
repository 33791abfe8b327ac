using System;
using UnityEngine;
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

    public void Dispose() => Engine.Reset();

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
