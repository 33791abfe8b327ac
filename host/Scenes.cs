// The host's scene builders: each creates a scene's objects and components and sets their serialized
// references as the scene file would.
using System.Collections.Generic;
using System.Linq;
using RagnaCycle;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;

public static class Scenes
{
    /// <summary>
    /// Each key is a scene name that LoadScene is given, mapped to the method that builds that
    /// scene's objects.
    /// </summary>
    public static void Register()
    {
        SceneManager.Builders["Loading"] = LoadingScene;
        SceneManager.Builders["Main"] = MainScene;
        SceneManager.Builders["CratesOpeningTest"] = CratesOpeningTestScene;
        SceneManager.Builders["Game"] = GameScene;
    }

    /// <summary>The game's project context, with its installer and the game-wide objects, kept across scenes.</summary>
    public static void CreateProjectContext()
    {
        // The object stays inactive while its components are added and their fields set, and is
        // activated only at the end, so no component wakes up with unset references.
        var go = new GameObject("ProjectContext");
        go.SetActive(false);
        var context = go.AddComponent<ProjectContext>();
        // The prefabs are built here and handed to the project installer through this asset.
        var assets = ScriptableObject.CreateInstance<AssetResources>();
        assets.buildingSelectionIndicator = Prefab("BuildingSelection", go => go.AddComponent<BuildingSelection>());
        // The FPS counter is a bare UI object, so the builder returns the GameObject itself.
        assets.fpsCounter = Prefab("FPSCounter", go => go, true);
        assets.recordingTool = Prefab("RecordingTool", go => go.AddComponent<RecordingTool>());
        // SetField returns the component it was called on, which lets the calls chain. The audio
        // manager and its sources go under the project context, so they live as long as it does.
        context.installers.Add(go.AddComponent<ProjectInstaller>().SetField("assetResources", assets).SetField("audioManager", Audio(go.transform)));
        Buildings();
        Engine.AddResource("Prefabs/Crates/WoodCrate", Crate("WoodCrate"));
        Engine.AddResource("Prefabs/Crates/IronCrate", Crate("IronCrate"));
        // Each hero texture is named after its hero and registered under Textures/Heroes/ with
        // that same name.
        foreach (var hero in new[] { "Knight", "KnightDead", "Archer", "ArcherDead" }) Engine.AddResource("Textures/Heroes/" + hero, new Texture2D { name = hero });
        go.SetActive(true);
    }

    /// <summary>A prefab asset: built inactive, then taken out of the scene; returns the component built.</summary>
    private static T Prefab<T>(string name, System.Func<GameObject, T> build, bool ui = false)
    {
        // The object is deactivated before build runs, so the components it adds don't start as
        // scene objects before MakePrefab turns it into an asset. The component is returned
        // because prefab fields are typed by component.
        var go = Object(name, null, ui);
        go.SetActive(false);
        var built = build(go);
        Engine.MakePrefab(go);
        return built;
    }

    /// <summary>
    /// The battle: its camera, a knight and a guard fighting, an archer shooting the guard, a hero with a skill,
    /// and a hit effect.
    /// </summary>
    private static void GameScene()
    {
        // This scene context gets no installers.
        Context();
        var camera = Add<CameraController>("BattleCamera");
        camera.transform.position = new Vector3(0, 10, -8);
        Add<BattleMediator>("Battle").SetField("battleCamera", camera);
        // The guard stands at z 12 and starts at full health, 30 of 30. Its DefensiveComponent is
        // what Unit returns, so the fields are set on it.
        var guard = Unit("Guard", 12, "Guard").SetField("amount", 30f).SetField("maximumAmount", 30f);
        var knight = Unit("Knight", 4, "Knight");
        knight.GetComponent<OffensiveComponent>().Target = guard;
        // The knight and the guard target each other. The guard strikes back for 4 after a 0.5
        // second delay.
        guard.GetComponent<OffensiveComponent>().SetField("amounts", new List<float> { 4 }).SetField("delay", 0.5f).Target = knight;
        // The arrow is a prefab with its own OffensiveComponent, with auto turned off. Its hit
        // sound is ArrowHit, and its voice lines are the archer's.
        var arrow = Prefab("Arrow", go =>
        {
            go.AddComponent<OffensiveComponent>().SetField("auto", false);
            go.AddComponent<ProjectileComponent>();
            return Sounds(go, "Archer").SetField("targetReachedSFX", "ArrowHit");
        });
        var archer = Unit("Archer", 2, "Archer");
        // The archer shoots copies of the arrow at the guard, with its rate set to 2.
        archer.GetComponent<OffensiveComponent>().SetField("projectilePrefab", arrow.gameObject).SetField("rate", 2f).Target = guard;
        var hero = Object("Hero");
        hero.AddComponent<SkillComponent>();
        Sounds(hero, "Hero").SetField("skillActivatedSFX", "HeroSkill");
        hero.transform.position = new Vector3(0, 0, 6);
        // The hit effect is a scene object whose particle components are added here, with no
        // parent.
        var effect = Object("HitEffect");
        effect.AddComponent<ParticleSystem>();
        effect.AddComponent<ParticleScaler>().SetField("prefabSize", 1f);
        effect.AddComponent<ParticleVisualEffect>();
    }

    /// <summary>A fighter at depth z: its health, its attack and its sounds, named after it.</summary>
    private static DefensiveComponent Unit(string name, float z, string sounds)
    {
        // Clip names come from the sounds prefix. For "Knight" they are KnightAttack, KnightHurt
        // and KnightDeath, names that Audio also builds, so the manager finds them.
        var unit = Object(name);
        unit.transform.position = new Vector3(0, 0, z);
        unit.AddComponent<OffensiveComponent>();
        Sounds(unit, sounds).SetField("attackSFX", sounds + "Attack").SetField("damageSFX", sounds + "Hurt").SetField("deathSFX", sounds + "Death");
        return unit.AddComponent<DefensiveComponent>();
    }

    /// <summary>
    /// The voice names are voice + "Shout" and voice + "LastWords", the last at 0.8 volume. "Hero"
    /// gives HeroShout and HeroLastWords, which Audio lists separately.
    /// </summary>
    private static BattleSoundsComponent Sounds(GameObject unit, string voice) => unit.AddComponent<BattleSoundsComponent>()
        .SetField("attackVO", new AudioManager.VoiceOverParameters { clipName = voice + "Shout" })
        .SetField("deathVO", new AudioManager.VoiceOverParameters { clipName = voice + "LastWords", volume = 0.8f });

    /// <summary>
    /// Crates only carry an Animator. Program's show command reports an animator in its Open, Bump
    /// or End state.
    /// </summary>
    private static GameObject Crate(string name) => Prefab(name, go => { go.AddComponent<Animator>(); return go; });

    /// <summary>
    /// Makes count new objects named with their index. For example, Art&lt;Sprite&gt;("RarityBox",
    /// 4) gives RarityBox0 to RarityBox3.
    /// </summary>
    private static T[] Art<T>(string name, int count) where T : UnityEngine.Object, new() =>
        Enumerable.Range(0, count).Select(i => new T { name = name + i }).ToArray();

    /// <summary>
    /// The crate controller with its card and UI: one child for each reference, the hero's parts under the hero group,
    /// the currency's under the currency group, the card's renderers under the card, two rows for the recap.
    /// </summary>
    private static OpenCrateController CrateController()
    {
        // The controller and all its children are UI objects built with a RectTransform.
        var controller = Add<OpenCrateController>("CrateOpening", null, true);
        var root = controller.transform;
        // Chooses a field's parent by its name. rewardScreen, recapRewardScreen and Card go under
        // the root, and heroGroup and currencyGroup fall through to rewardScreen. Other fields
        // starting with hero or currency go inside those groups. Parents are found by path, so a
        // group must already exist when a field placed under it is built.
        Transform Parent(string field) =>
            field == "rewardScreen" || field == "recapRewardScreen" || field == "Card" ? root
            : field.StartsWith("Card") ? root.Find("Card")
            : field == "messageLabel" ? root.Find("rewardScreen/messageGroup")
            : (field.StartsWith("hero") && field != "heroGroup") || field == "isNewHero" || field.StartsWith("promote") || field == "rewardAmountLabel" || field == "valueRarityBox" ? root.Find("rewardScreen/heroGroup")
            : field.StartsWith("currency") && field != "currencyGroup" ? root.Find("rewardScreen/currencyGroup")
            : root.Find("rewardScreen");
        // Vector3 fields are set by hand below, and generic list fields are left out. Every other
        // public field gets a child named after it.
        foreach (var field in typeof(OpenCrateController).GetFields().Where(f => f.FieldType != typeof(Vector3) && !f.FieldType.IsGenericType))
        {
            var child = Object(field.Name, Parent(field.Name), true);
            // A GameObject field gets the child and a Transform or RectTransform field gets its
            // transform. Any other type gets a new component of that type on the child.
            controller.SetField(field.Name, field.FieldType == typeof(GameObject) ? child
                : field.FieldType == typeof(Transform) || field.FieldType == typeof(RectTransform) ? child.transform : (object)child.AddComponent(field.FieldType));
        }
        // recapRewardScreen was filled by the loop above, so the two rows can be parented to it.
        var recap = controller.recapRewardScreen;
        controller.horizontalLayoutGroupList = Enumerable.Range(0, 2).Select(i => Add<HorizontalLayoutGroup>("Row" + i, recap, true)).ToList();
        controller.CardStartScale = Vector3.one * 0.5f;
        controller.CardOpenPos = new Vector3(0, 2, 0);
        controller.CardEndPos = new Vector3(0, 1, 0);
        controller.CardEndRotation = new Vector3(0, 180, 0);
        // The rarity effects are made for HeroRarity values 1 to 4, each named after its rarity
        // and inactive.
        return controller.SetField("crateAnchor", Object("Crate", root).transform)
            .SetField("rarityEffects", Enumerable.Range(1, 4).Select(i => { var effect = Object("RarityEffect" + (HeroRarity)i, root); effect.SetActive(false); return effect; }).ToList());
    }

    private static T LeftInfoItem<T>(string name, params (string field, System.Type type)[] parts) where T : Component => Prefab(name, go =>
    {
        // Every part is built under the Visual child, which is also stored as visualTransform.
        var item = go.AddComponent<T>().SetField("visualTransform", Object("Visual", go.transform, true).transform);
        foreach (var (field, type) in parts)
        {
            var child = Object(field, item.GetComponent<T>().transform.Find("Visual"), true);
            // A GameObject part is stored as the child itself; any other type as a new component
            // of that type on it.
            item.SetField(field, type == typeof(GameObject) ? child : (object)child.AddComponent(type));
        }
        return item;
    }, true);

    private static AudioManager Audio(Transform parent)
    {
        // The battle names are 3 units times 5 clips, which is 15, plus 4 more, making 19.
        // Together with the 18 AudioList constants, that makes 37 clips, each named by its string.
        var battleClips = new[] { "Knight", "Guard", "Archer" }.SelectMany(unit => new[] { "Attack", "Hurt", "Death", "Shout", "LastWords" }.Select(clip => unit + clip))
            .Concat(new[] { "ArrowHit", "HeroSkill", "HeroShout", "HeroLastWords" });
        // Constants are static fields, so GetValue(null) reads them without an instance.
        var clips = typeof(AudioList).GetFields().Select(f => (string)f.GetValue(null)).Concat(battleClips).Select(clip => new AudioClip(clip)).ToList();
        // Music, sounds and voice each get their own AudioSource object under the same parent as
        // the manager.
        return Add<AudioManager>("AudioManager", parent).SetField("clips", clips).SetField("musicSource", Add<AudioSource>("Music", parent))
            .SetField("soundSource", Add<AudioSource>("Sounds", parent)).SetField("voiceSource", Add<AudioSource>("Voice", parent));
    }

    /// <summary>The buildings' prefabs, in Resources: a model with its clickable part; the headquarters' has its rocket.</summary>
    private static void Buildings()
    {
        // The same builder runs for all four buildings, and each prefab is registered under
        // Prefabs/Buildings/ with its name.
        foreach (var name in new[] { "HQ", "Wall", "Barracks", "Turret" })
        {
            Engine.AddResource("Prefabs/Buildings/" + name, Prefab(name, building =>
            {
                // BuildingAI gets the shader component directly, the same one Program's show
                // command reports as red.
                building.AddComponent<BuildingAI>().animationShader = building.AddComponent<BuildingAnimationShader>();
                building.AddComponent<DefensiveComponent>();
                // The Clickable child goes on the layer named ClickableObject.
                Object("Clickable", building.transform).layer = LayerMask.NameToLayer("ClickableObject");
                if (name == "HQ")
                {
                    var rocket = Object("Rocket", building.transform);
                    // Only HQ gets the rocket, with its flames as a child particle system.
                    rocket.transform.localPosition = new Vector3(0, 2.234f, 0);
                    Add<ParticleSystem>("Flames", rocket.transform);
                }
                return building;
            }));
        }
    }

    /// <summary>
    /// UI objects get a RectTransform when created. SetParent is called with false, so the child
    /// keeps its local position rather than its world one.
    /// </summary>
    private static GameObject Object(string name, Transform parent = null, bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    private static T Add<T>(string name, Transform parent = null, bool ui = false) where T : Component =>
        Object(name, parent, ui).AddComponent<T>();

    /// <summary>
    /// A SceneContext with the given installers. The Loading and Game scenes pass none.
    /// </summary>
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
        // Every object the installer refers to is built first. The context comes last, so all its
        // references are set before it runs.
        var hud = Hud();
        var colony = Object("Colony").transform;
        var map = Add<MapView>("Map", colony);
        var grid = Object("Grid", map.transform);
        // The grid starts hidden.
        grid.SetActive(false);
        map.SetField("navMeshSurface", map.gameObject.AddComponent<UnityEngine.AI.NavMeshSurface>()).SetField("grid", grid);
        var camera = Add<CameraController>("ColonyCamera");
        camera.transform.position = new Vector3(0, 20, 28);
        // The shake component gets the camera's own transform.
        camera.SetField("cameraShake", camera.gameObject.AddComponent<CameraShake>().SetField("camTransform", camera.transform));
        var minions = Add<PatrolMinionManager>("PatrolMinionManager").SetField("minionPrefab", Prefab("Minion", go => go.AddComponent<PatrolMinion>()));
        var contextMenu = ContextMenu();
        var popups = Add<PopupManager>("Popups");
        // Popup returns the popup's component, and the label is then put under that popup by name.
        var destroyContent = Popup<DestroyBuildingSmallContent>(popups, "DestroyBuilding").SetField("messageLabel", Add<RagnaUIText>("Message", popups.transform.Find("DestroyBuilding"), true));
        Popup<BuildingListContent>(popups, "BuildingList").SetField("linePrefab", Prefab("Line", go => go.AddComponent<RagnaUIText>(), true));
        Popup<ConvertResourcesSmallContent>(popups, "ConvertResources").SetField("missingLabel", Add<RagnaUIText>("Missing", popups.transform.Find("ConvertResources"), true));
        // Asking for Transform returns the popup's existing transform, so no component is added
        // and the popup is left empty.
        Popup<Transform>(popups, "TestYourDefenses");
        Popup<Transform>(popups, "BuildingInfo");
        Popup<Transform>(popups, "AssignHero");
        Popup<Transform>(popups, "LevelUp");
        // The returned transform is used here as the parent of the hero's name.
        Add<RagnaUIText>("HeroName", Popup<Transform>(popups, "HeroUnlocked"), true);
        var crates = Popup<OpenCrateFullscreenContent>(popups, "Special")
            .SetField("promoteSliderSprites", Art<Sprite>("PromoteSlider", 2)).SetField("promoteIconSprites", Art<Sprite>("PromoteIcon", 2))
            .SetField("currencySliderSprites", Art<Sprite>("CurrencySlider", 4)).SetField("currencySliderIconSprites", Art<Sprite>("CurrencySliderIcon", 4))
            .SetField("currencyIconSprites", Art<Texture2D>("Currency", 4)).SetField("rarityBoxes", Art<Sprite>("RarityBox", 4));
        // The crate controller starts inactive, here and in the test scene.
        var crateController = CrateController();
        crateController.gameObject.SetActive(false);
        // The quest crate button is placed under a new Home object.
        Add<QuestCrateButton>("QuestCrate", Object("Home").transform, true);
        var colonyPanel = ColonyPanel(colony);
        Context(Add<MainInstaller>("Installer").SetField("gameHudMediator", hud).SetField("mapView", map).SetField("colonyPanel", colonyPanel)
            .SetField("colonyCamera", camera).SetField("contextMenu", contextMenu).SetField("popupManager", popups)
            .SetField("destroyBuildingSmallContent", destroyContent).SetField("patrolMinionManager", minions)
            .SetField("openCrateController", crateController)
            .SetField("heroLeftInfoItemPrefab", LeftInfoItem<HeroLeftInfoItem>("HeroItem", ("icon", typeof(RawImage)), ("rarityBox", typeof(Image)), ("amountLabel", typeof(RagnaUIText)), ("newLabel", typeof(GameObject))))
            .SetField("currencyLeftInfoItemPrefab", LeftInfoItem<CurrencyLeftInfoItem>("CurrencyItem", ("icon", typeof(RawImage)), ("amountLabel", typeof(RagnaUIText)))));
    }

    /// <summary>The crate controller alone, with a crate to tap.</summary>
    private static void CratesOpeningTestScene()
    {
        var controller = CrateController();
        controller.gameObject.SetActive(false);
        Add<CratesOpeningTestingController>("CratesOpeningTesting").SetField("controller", controller).SetField("cratePrefab", Crate("TestCrate"));
    }

    /// <summary>
    /// Popups are created inactive under the popup manager. GetComponent is tried first because
    /// Transform-typed popups already have their transform, and adding it again isn't wanted.
    /// </summary>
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
        // The Destroy button is found by its path later, so it must be created here first.
        foreach (var button in new[] { "Info", "Hero", "Destroy" }) Add<Button>(button, buildingMenu.transform, true);
        Add<Button>("Cancel", constructionMenu.transform, true);
        // The confirm button is built while the chain's arguments are evaluated, after Cancel, as
        // a second child of the construction menu.
        return menu.SetField("buildingMenu", buildingMenu).SetField("constructionMenu", constructionMenu)
            .SetField("destroyButton", buildingMenu.transform.Find("Destroy").gameObject).SetField("confirmButton", Add<Button>("Confirm", constructionMenu.transform, true));
    }

    private static ColonyPanel ColonyPanel(Transform colony)
    {
        var panel = Add<ColonyPanel>("ColonyPanel", null, true);
        GameObject Child(string name) => Object(name, panel.transform, true);
        // The range indicator and the patrol minion container go under the colony, not the panel.
        // The indicator starts hidden.
        var range = Add<RangeIndicatorComponent>("RangeIndicator", colony);
        range.gameObject.SetActive(false);
        var shield = Child("Shield");
        // This field is public, so it is set directly instead of through SetField.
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
        // Each call adds a tab button under TabBar, tagged with its tab, and returns the button's
        // inactive badge.
        GameObject Badge(string tab, TabName name)
        {
            var button = Add<Button>(tab, root.Find("TabBar"), true);
            button.gameObject.AddComponent<TabButton>().SetField("tab", name);
            var badge = Object("Badge", button.transform, true);
            badge.SetActive(false);
            return badge;
        }
        // TabBar must exist before any Badge call. The chained arguments run left to right, so the
        // badges, and with them the tab buttons, exist before the final Find calls look the
        // buttons up.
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
