// The host's scene builders: each creates a scene's objects and components and sets their serialized
// references as the scene file would.
using System.Linq;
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

    /// <summary>The game's project context, with its installer and the game-wide objects, kept across scenes.</summary>
    public static void CreateProjectContext()
    {
        var go = new GameObject("ProjectContext");
        go.SetActive(false);
        var context = go.AddComponent<ProjectContext>();
        var assets = ScriptableObject.CreateInstance<AssetResources>();
        assets.buildingSelectionIndicator = Prefab("BuildingSelection", go => go.AddComponent<BuildingSelection>());
        assets.fpsCounter = Prefab("FPSCounter", go => go, true);
        assets.recordingTool = Prefab("RecordingTool", go => go.AddComponent<RecordingTool>());
        context.installers.Add(go.AddComponent<ProjectInstaller>().SetField("assetResources", assets).SetField("audioManager", Audio(go.transform)));
        Buildings();
        go.SetActive(true);
    }

    /// <summary>A prefab asset: built inactive, then taken out of the scene; returns the component built.</summary>
    private static T Prefab<T>(string name, System.Func<GameObject, T> build, bool ui = false)
    {
        var go = Object(name, null, ui);
        go.SetActive(false);
        var built = build(go);
        Engine.MakePrefab(go);
        return built;
    }

    private static AudioManager Audio(Transform parent)
    {
        var clips = typeof(AudioList).GetFields().Select(f => new AudioClip((string)f.GetValue(null))).ToList();
        return Add<AudioManager>("AudioManager", parent).SetField("clips", clips)
            .SetField("musicSource", Add<AudioSource>("Music", parent)).SetField("soundSource", Add<AudioSource>("Sounds", parent));
    }

    /// <summary>The buildings' prefabs, in Resources: a model with its clickable part; the headquarters' has its rocket.</summary>
    private static void Buildings()
    {
        foreach (var name in new[] { "HQ", "Wall", "Barracks", "Turret" })
        {
            Engine.AddResource("Prefabs/Buildings/" + name, Prefab(name, building =>
            {
                building.AddComponent<BuildingAI>().animationShader = building.AddComponent<BuildingAnimationShader>();
                Object("Clickable", building.transform).layer = LayerMask.NameToLayer("ClickableObject");
                if (name == "HQ")
                {
                    var rocket = Object("Rocket", building.transform);
                    rocket.transform.localPosition = new Vector3(0, 2.234f, 0);
                    Add<ParticleSystem>("Flames", rocket.transform);
                }
                return building;
            }));
        }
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
        var colony = Object("Colony").transform;
        var map = Add<MapView>("Map", colony);
        var grid = Object("Grid", map.transform);
        grid.SetActive(false);
        map.SetField("navMeshSurface", map.gameObject.AddComponent<UnityEngine.AI.NavMeshSurface>()).SetField("grid", grid);
        var camera = Add<CameraController>("ColonyCamera");
        camera.transform.position = new Vector3(0, 20, 28);
        camera.SetField("cameraShake", camera.gameObject.AddComponent<CameraShake>().SetField("camTransform", camera.transform));
        var minions = Add<PatrolMinionManager>("PatrolMinionManager").SetField("minionPrefab", Prefab("Minion", go => go.AddComponent<PatrolMinion>()));
        var contextMenu = ContextMenu();
        var popups = Add<PopupManager>("Popups");
        var destroyContent = Popup<DestroyBuildingSmallContent>(popups, "DestroyBuilding").SetField("messageLabel", Add<RagnaUIText>("Message", popups.transform.Find("DestroyBuilding"), true));
        Popup<BuildingListContent>(popups, "BuildingList").SetField("linePrefab", Prefab("Line", go => go.AddComponent<RagnaUIText>(), true));
        Popup<ConvertResourcesSmallContent>(popups, "ConvertResources").SetField("missingLabel", Add<RagnaUIText>("Missing", popups.transform.Find("ConvertResources"), true));
        Popup<Transform>(popups, "TestYourDefenses");
        Popup<Transform>(popups, "BuildingInfo");
        Popup<Transform>(popups, "AssignHero");
        var colonyPanel = ColonyPanel(colony);
        Context(Add<MainInstaller>("Installer").SetField("gameHudMediator", hud).SetField("mapView", map).SetField("colonyPanel", colonyPanel)
            .SetField("colonyCamera", camera).SetField("contextMenu", contextMenu).SetField("popupManager", popups)
            .SetField("destroyBuildingSmallContent", destroyContent).SetField("patrolMinionManager", minions));
    }

    private static T Popup<T>(PopupManager popups, string name) where T : Component
    {
        var popup = Object(name, popups.transform, true);
        popup.SetActive(false);
        return popup.GetComponent<T>() ?? popup.AddComponent<T>();
    }

    private static RagnaCycle.ContextMenu ContextMenu()
    {
        var menu = Add<RagnaCycle.ContextMenu>("ContextMenu", null, true);
        var buildingMenu = Object("BuildingMenu", menu.transform, true);
        var constructionMenu = Object("ConstructionMenu", menu.transform, true);
        foreach (var button in new[] { "Info", "Hero", "Destroy" }) Add<Button>(button, buildingMenu.transform, true);
        Add<Button>("Cancel", constructionMenu.transform, true);
        return menu.SetField("buildingMenu", buildingMenu).SetField("constructionMenu", constructionMenu)
            .SetField("destroyButton", buildingMenu.transform.Find("Destroy").gameObject).SetField("confirmButton", Add<Button>("Confirm", constructionMenu.transform, true));
    }

    private static ColonyPanel ColonyPanel(Transform colony)
    {
        var panel = Add<ColonyPanel>("ColonyPanel", null, true);
        GameObject Child(string name) => Object(name, panel.transform, true);
        var range = Add<RangeIndicatorComponent>("RangeIndicator", colony);
        range.gameObject.SetActive(false);
        var shield = Child("Shield");
        panel.purchaseBuildingParticlesPrefab = Prefab("PurchaseParticles", go => go.AddComponent<ParticleSystem>());
        return panel.SetField("rangeIndicator", range)
            .SetField("patrolMinionContainer", Object("PatrolMinions", colony).transform)
            .SetField("contextMenuContainer", Child("ContextMenuContainer").transform)
            .SetField("newBuildingNotification", Child("NewBuildingNotification"))
            .SetField("leaveColonyButton", Child("LeaveColonyButton"))
            .SetField("constructionButton", Child("ConstructionButton"))
            .SetField("shieldGameObject", shield)
            .SetField("shieldTimeLabel", Add<RagnaUIText>("ShieldTime", shield.transform, true));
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
