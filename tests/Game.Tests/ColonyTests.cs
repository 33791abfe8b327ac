/*
 * Drives the colony in the Main scene through host input lines (send, click, drag, wait) and
 * checks the map slots, camera, menus, server requests, resource model and analytics that result.
 * Slots are read back from the MapView, and a slot with Id -1 is a placeholder for a building the
 * server has not confirmed yet. Screen points map to cells at 50 pixels each around the camera
 * centre, with screen y rising as z rises. A building's position is its cell corner plus 0.5,
 * while server messages carry the corner itself.
 */
using System.Collections.Generic;
using System.Linq;
using RagnaCycle;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

/// <summary>
/// The colony in the Main scene, driven by the host's input lines. The camera starts over the headquarters'
/// centre (0, 28), at the screen's centre (540, 960), 50 pixels a cell.
/// </summary>
public class ColonyTests : EngineTest
{
    public ColonyTests()
    {
        StartGame();
        // The first-landing sequence is turned off so input is free. Only the landing test turns
        // it back on.
        Resolve<PlayerModel>().MustWatchLanding = false;
    }

    private static MapView Map => ResolveInScene<MapView>();
    private static List<BuildingSlot> Slots => Map.GetSlots().ToList();
    private static BuildingSlot Slot(int id) => Slots.Single(s => s.SlotVO.Id == id);
    private static bool Shown(string path) => GameObject.Find(path) != null;

    /// <summary>
    /// Runs the full construction path for one building: open the colony, open the list, select the
    /// template, then confirm.
    /// </summary>
    private static string Build(int templateId) => Output("send ColonyTab OnClick", "wait 0.1", "send ColonyPanel ShowConstructionScreen",
        "send BuildingList Select " + templateId, "wait 0.1", "send ContextMenu ConfirmClick", "wait 0.2");

    [Fact]
    public void EnteringTheColonyShowsItsMapAndLeavingCancelsAnUnconfirmedBuilding()
    {
        // The map and its camera exist only while the colony tab is open, and the Home tab removes
        // them again.
        Assert.False(Shown("Map"));
        var output = Output("send ColonyTab OnClick", "wait 0.1");
        Assert.True(Shown("Map") && Shown("ColonyCamera") && Shown("PatrolMinions"));
        Assert.Contains("plays ColonyTrack (loop)", output);
        Assert.Equal("ContextMenuContainer", Find<RagnaCycle.ContextMenu>("ContextMenu").transform.parent.name);

        // Selecting building 3 puts down a placeholder (Id -1). Switching tabs before confirming
        // must remove it.
        Play("send ColonyPanel ShowConstructionScreen", "send BuildingList Select 3", "wait 0.1");
        Assert.Contains(Slots, s => s.SlotVO.Id == -1);
        ResolveInScene<RagnaCycle.UISignal.SelectTabSignal>().Fire(TabName.Home);
        Engine.Step(0.1f);
        Assert.DoesNotContain(Slots, s => s.SlotVO.Id == -1);
        Assert.False(Shown("Map") || Shown("ColonyCamera"));
    }

    [Fact]
    public void MapReadyBuildsTheModelsSlotsAndSendsMinionsOnPatrol()
    {
        // Slots 1 to 4 come from the model. Each building's DefensiveComponent stays inactive on
        // the colony map.
        Assert.Equal(new[] { 1, 2, 3, 4 }, Slots.Select(s => s.SlotVO.Id));
        Assert.Equal(new Vector3(-6.5f, 0.5f, 22.5f), Slot(2).transform.position);
        Assert.Equal("Barracks(Clone)", Slot(2).Building.name);
        Assert.Equal(1, Map.GetComponent<UnityEngine.AI.NavMeshSurface>().buildCount);
        Assert.All(Slots, s => Assert.False(s.Building.GetComponent<DefensiveComponent>().IsActive));

        // One second after opening, two patrol minions exist. The first starts 2 units from slot 2
        // and has moved a second later.
        Play("send ColonyTab OnClick", "wait 1");
        var minions = GameObject.Find("Colony/PatrolMinions").transform;
        Assert.Equal(2, minions.childCount);
        var first = minions.GetChild(0).position;
        Assert.InRange(Vector3.Distance(first, Slot(2).transform.position), 1.99f, 2.01f);
        Engine.Run(1);
        Assert.NotEqual(first, minions.GetChild(0).position);
    }

    [Fact]
    public void TheShieldTimerShowsOnceTheTutorialAllowsItUntilTheShieldEnds()
    {
        Play("send ColonyTab OnClick", "wait 1.1");
        Assert.False(Shown("ColonyPanel/Shield"));
        // The shield is hidden until the WatchLanding tutorial step completes.
        Resolve<TutorialManager>().CompleteStep("WatchLanding");
        Engine.Run(1.1f);
        // The timer text is the remaining shield time from the server clock. Moving the clock past
        // the shield end hides it.
        var left = Resolve<PlayerModel>().ShieldEndTime - Resolve<ServerModel>().UTCTime.Value;
        Assert.Equal(left.ToTimeString(false), Find<RagnaUIText>("ShieldTime").text);
        Resolve<ServerModel>().UTCTime.Value = Resolve<PlayerModel>().ShieldEndTime + 1;
        Assert.False(Shown("ColonyPanel/Shield"));
    }

    [Fact]
    public void TheFirstLandingFliesOverTheMapLandsTheRocketThenFreesTheInput()
    {
        Resolve<PlayerModel>().MustWatchLanding = true;
        var camera = Find<CameraController>("ColonyCamera");
        Play("send ColonyTab OnClick", "wait 1");
        // During the landing the camera ignores taps and UI clicks and the HUD is transparent. The
        // camera sits further along z than the headquarters centre, and the rocket starts 10 units
        // up.
        Assert.True(camera.TapLocked && camera.LockUIClick);
        Assert.Equal(0, Find<CanvasGroup>("HUD").alpha);
        Assert.InRange(camera.transform.position.z, 28.1f, 60);
        var rocket = GameObject.Find("Slot1").transform.Find("HQ(Clone)/Rocket");
        Assert.Equal(10, rocket.localPosition.y);

        // The landing sound and particles start by 3.1 s. After 2.6 s more the rocket rests at
        // 2.234, the flags and tutorial are cleared, input is released and the particles stop. The
        // HUD is fully visible after another 0.4 s.
        var output = Output("wait 2.1");
        Assert.Contains("plays SpaceshipLandingOnHQ", output);
        Assert.True(rocket.GetComponentInChildren<ParticleSystem>().isPlaying);
        Play("wait 2.6");
        Assert.Equal(2.234f, rocket.localPosition.y, 3);
        Assert.False(Resolve<PlayerModel>().MustWatchLanding);
        Assert.False(Resolve<TutorialManager>().IsTutorialInProgress());
        Assert.False(camera.TapLocked || camera.LockUIClick);
        Assert.False(rocket.GetComponentInChildren<ParticleSystem>().isPlaying);
        Play("wait 0.4");
        Assert.Equal(1, Find<CanvasGroup>("HUD").alpha);
    }

    [Fact]
    public void TappingABuildingSelectsItWithItsMenuButTheHeadquartersGetsTheMenuOnly()
    {
        var hud = Find<GameHudMediator>("HUD");
        // The turret's centre (4.5, 32.5) is 225 and 225 pixels off the centre.
        Play("send ColonyTab OnClick", "wait 0.1", "click 765 1185", "wait 0.1");
        // 765, 1185 is 225 pixels (4.5 cells) right and up from the centre, which is the turret's
        // cell. Selecting it highlights it, shows Destroy and locks tab switching.
        Assert.True(Slot(3).IsHighlighted && Slot(3).Building.animationShader.IsBlinking);
        Assert.True(Shown("ContextMenu/BuildingMenu/Destroy"));
        Assert.True(hud.IsTabSwitchLocked);

        // A tap on empty ground deselects. A tap at 540, 960, the headquarters centre (0, 28),
        // makes it blink and shows its menu without Destroy, with the tab lock released.
        Play("click 1000 1900", "wait 0.1", "click 540 960", "wait 0.1");
        Assert.False(Slot(3).IsHighlighted || Slot(3).Building.animationShader.IsBlinking);
        Assert.True(Slot(1).Building.animationShader.IsBlinking);
        Assert.True(Shown("ContextMenu/BuildingMenu"));
        Assert.False(Shown("ContextMenu/BuildingMenu/Destroy"));
        Assert.False(hud.IsTabSwitchLocked);
    }

    [Fact]
    public void DraggingTheSelectedBuildingMovesItOnlyToAnotherBuildableCell()
    {
        Play("send ColonyTab OnClick", "wait 0.1", "click 765 1185", "wait 0.1");
        // Onto the wall at (5, 24): red, and nothing sent.
        var output = Output("drag 765 1185 790 760", "wait 0.1");
        Assert.DoesNotContain("MoveBuilding", output);
        Assert.Equal(1, Slot(3).Building.animationShader.RedAmount);
        Assert.False(Find<UnityEngine.UI.Button>("Confirm").interactable);

        // Back on its own cell: nothing sent either.
        output = Output("drag 840 810 750 1170", "wait 0.1");
        // The drag back to the turret's own cell clears the red but is not a move, so nothing is
        // sent.
        Assert.DoesNotContain("MoveBuilding", output);
        Assert.Equal(0, Slot(3).Building.animationShader.RedAmount);

        // To the free cells three further up.
        output = Output("drag 765 1185 740 1310", "wait 0.2");
        // 740, 1310 maps to (4, 35), three cells above. The server gets corner 4, 35, and the slot
        // sits at 4.5, 35.5.
        Assert.Contains("[server] MoveBuilding received {\"SlotId\":3,\"X\":4.0,\"Y\":0.5,\"Z\":35.0}", output);
        var slot = Resolve<MapModel>().Slots.Single(s => s.Id == 3);
        Assert.Equal((4f, 35f), (slot.GetX, slot.GetZ));
        Assert.Equal(new Vector3(4.5f, 0.5f, 35.5f), Slot(3).transform.position);
    }

    [Fact]
    public void ABuildingFromTheListIsPlacedFreeConfirmedAndReplacedByTheServersSlot()
    {
        Analytics.Calls.Clear();
        Play("send ColonyTab OnClick", "wait 0.1", "send ColonyPanel ShowConstructionScreen");
        // The list offers building 4 but not building 1.
        Assert.True(Shown("Popups/BuildingList/Building4"));
        Assert.False(Shown("Popups/BuildingList/Building1"));
        Play("send BuildingList Select 4", "wait 0.1");
        var placeholder = Slots.Single(s => s.SlotVO.Id == -1);
        // The placeholder goes at (-2.5, 27.5), and the server request carries its corner -3, 27.
        Assert.Equal(new Vector3(-2.5f, 0.5f, 27.5f), placeholder.transform.position);
        Assert.True(Shown("ContextMenu/ConstructionMenu"));

        var output = Output("send ContextMenu ConfirmClick", "wait 0.2");
        Assert.Contains("[server] AddBuilding received {\"X\":-3.0,\"BuildingId\":4,\"Y\":0.5,\"Z\":27.0,\"ConvertMissingResources\":false}", output);
        Assert.DoesNotContain(Slots, s => s.SlotVO.Id == -1);
        // The server's slot 5 replaces the placeholder at the same position.
        Assert.Equal(new Vector3(-2.5f, 0.5f, 27.5f), Slot(5).transform.position);
        Assert.Contains(Resolve<MapModel>().Slots, s => s.Id == 5 && s.BuildingId == 4);
        // From the seed 100, 0, 1200, 800, building 4 costs 300 SC1 and 200 SC2, which matches the
        // two spend events and nothing for HC.
        Assert.Equal(new[] { 100, 0, 900, 600 }, Resolve<ResourcesModel<ResourcesVO>>().Resources.Value.Resources);
        Assert.Equal(new[] { "SC1_Spent", "SC2_Spent" }, Analytics.Calls.Select(c => c.name));
        Assert.False(Slot(5).Building.GetComponent<DefensiveComponent>().IsActive);
    }

    [Fact]
    public void ABuildingTooDearAsksToConvertWhoseCancelRemovesItAndWhoseConfirmPaysInPremium()
    {
        var output = Build(5);
        Assert.DoesNotContain("AddBuilding", output);
        // Missing 100 SC1 and 100 SC2 over the seed balances means building 5 costs 1300 and 900.
        // Cancelling removes its placeholder.
        Assert.Equal("missing 0/0/100/100", Find<RagnaUIText>("Missing").text);
        Play("send ConvertResources Cancel", "wait 0.1");
        Assert.DoesNotContain(Slots, s => s.SlotVO.Id == -1);

        Play("send ColonyPanel ShowConstructionScreen", "send BuildingList Select 5", "wait 0.1", "send ContextMenu ConfirmClick", "wait 0.1");
        output = Output("send ConvertResources Confirm", "wait 0.2");
        Assert.Contains("\"BuildingId\":5,\"Y\":0.5,\"Z\":27.0,\"ConvertMissingResources\":true", output);
        Assert.Contains("HC_Spent_First", output);
        // Converting the missing resources spends 20 HC (100 to 80), which is logged as the first
        // HC spend, and empties both soft currencies.
        Assert.Equal(new[] { 80, 0, 0, 0 }, Resolve<ResourcesModel<ResourcesVO>>().Resources.Value.Resources);
        Assert.Contains(Slots, s => s.SlotVO.Id == 5);
    }

    [Fact]
    public void DestroyingABuildingAsksThenRemovesItFromTheServerTheModelAndTheMap()
    {
        // The destroy dialog names the selected turret. Confirming sends RemoveBuilding and
        // removes slot 3 from the view and the model.
        Play("send ColonyTab OnClick", "wait 0.1", "click 765 1185", "wait 0.1", "send ContextMenu DestroyClick", "wait 0.1");
        Assert.Equal("Turret", Find<RagnaUIText>("Message").text);
        var output = Output("send DestroyBuilding Confirm", "wait 0.2");
        Assert.Contains("[server] RemoveBuilding received {\"SlotId\":3}", output);
        Assert.DoesNotContain(Slots, s => s.SlotVO.Id == 3);
        Assert.DoesNotContain(Resolve<MapModel>().Slots, s => s.Id == 3);
    }

    [Fact]
    public void TheMenuAndPanelButtonsOpenTheirScreens()
    {
        Play("send ColonyTab OnClick", "wait 0.1", "click 765 1185", "wait 0.1", "send ContextMenu InfoClick");
        Assert.True(Shown("Popups/BuildingInfo"));
        Play("click 765 1185", "wait 0.1", "send ContextMenu HeroClick");
        Assert.True(Shown("Popups/AssignHero"));
        // Opening the defense test resets RequestedPVE to -1.
        Resolve<BattleModel>().RequestedPVE = 3;
        Play("send ColonyPanel ShowTestYourDefenses");
        Assert.True(Shown("Popups/TestYourDefenses"));
        Assert.Equal(-1, Resolve<BattleModel>().RequestedPVE);
    }

    [Fact]
    public void APlaceholderIsRemovedOnceAndTheMenuForgetsThePanelWhenTheSceneGoes()
    {
        // The placeholder removal is reported once. A later server slot with another id (99) adds
        // a slot without removing anything again.
        Assert.Contains("remove temp slot", Build(4));
        var output = Output("wait 0.1");
        Resolve<MapModel>().CreateOrUpdateSlot(new SlotVO { Id = 99, BuildingId = 2, GetX = -9, GetZ = 1 });
        Assert.DoesNotContain("remove temp slot", output + Output("wait 0.1"));
        Assert.Contains(Slots, s => s.SlotVO.Id == 99);
        var menu = Find<RagnaCycle.ContextMenu>("ContextMenu");
        // Disposing the panel clears the callbacks it set on the context menu.
        Find<ColonyPanel>("ColonyPanel").Dispose();
        Assert.Null(menu.OnHeroClick);
        Assert.Null(menu.OnInfoClick);
    }
}
