// The host's scene builders: each creates a scene's objects and components and sets their serialized
// references as the scene file would.
using RagnaCycle;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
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

    private static GameObject Object(string name, Transform parent = null, bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    private static T Add<T>(string name, Transform parent = null, bool ui = false) where T : Component =>
        Object(name, parent, ui).AddComponent<T>();

    private static SceneContext Context(params MonoInstaller[] installers)
    {
        var context = Add<SceneContext>("SceneContext");
        context.installers.AddRange(installers);
        return context;
    }

    private static void LoadingScene()
    {
        Context();
        Add<LoadingController>("Loading");
    }

    private static void MainScene()
    {
        var hud = Hud();
        var map = Add<MapView>("Map");
        Context(Add<MainInstaller>("Installer").SetField("gameHudMediator", hud).SetField("mapView", map));
    }

    /// <summary>The HUD: the tab strip's pages, the tab bar with its badges, the player header and the season timer.</summary>
    private static GameHudMediator Hud()
    {
        var hud = Add<GameHudMediator>("HUD", null, true);
        var root = hud.transform;
        GameObject Badge(string tab, TabName name)
        {
            var button = Add<Button>(tab, root.Find("TabBar"), true);
            button.gameObject.AddComponent<TabButton>().SetField("tab", name);
            var badge = Object("Badge", button.transform, true);
            badge.SetActive(false);
            return badge;
        }
        Object("TabBar", root, true);
        return hud.SetField("canvasGroup", hud.gameObject.AddComponent<CanvasGroup>())
            .SetField("canvas", hud.gameObject.AddComponent<Canvas>())
            .SetField("screenSpaceCanvas", Add<Canvas>("ScreenSpaceCanvas"))
            .SetField("content", Object("Content", root, true).transform)
            .SetField("playerInfosHeader", Object("PlayerInfosHeader", root, true))
            .SetField("timerLabel", Add<RagnaUIText>("SeasonTimer", root, true))
            .SetField("animationTime", 0.3f)
            .SetField("shopTabNotificationIcon", Badge("ShopTab", TabName.Shop))
            .SetField("newHeroNotificationIcon", Badge("HeroTab", TabName.Hero))
            .SetField("homeNotification", Badge("HomeTab", TabName.Home))
            .SetField("colonyTabNotification", Badge("ColonyTab", TabName.Colony))
            .SetField("shopButton", root.Find("TabBar/ShopTab").GetComponent<Button>())
            .SetField("heroButton", root.Find("TabBar/HeroTab").GetComponent<Button>())
            .SetField("colonyButton", root.Find("TabBar/ColonyTab").GetComponent<Button>());
    }
}
