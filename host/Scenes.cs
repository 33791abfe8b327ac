// The host's scene builders: each creates a scene's objects and components and sets their serialized
// references as the scene file would.
using RagnaCycle;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.Builders["Loading"] = LoadingScene;
        SceneManager.Builders["Main"] = MainScene;
    }

    /// <summary>The game's project context, with its installer, kept across scenes.</summary>
    public static void CreateProjectContext()
    {
        var go = new GameObject("ProjectContext");
        go.SetActive(false);
        var context = go.AddComponent<ProjectContext>();
        context.installers.Add(go.AddComponent<ProjectInstaller>());
        go.SetActive(true);
    }

    private static T Add<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    private static void LoadingScene()
    {
        Add<SceneContext>("SceneContext");
        Add<LoadingController>("Loading");
    }

    private static void MainScene()
    {
        Add<SceneContext>("SceneContext");
    }
}
