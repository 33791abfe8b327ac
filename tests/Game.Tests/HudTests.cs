/*
 * Checks the HUD mediator against the models. Tab badges follow resources, battle reports, the
 * shop timer and tombstones, and stay off on tabs whose button is not interactable. The tests also
 * cover the content strip sliding between tabs, the season timer label, the fade and canvas
 * toggles, and the shop signal. Each test starts the game and finds the HUD in the scene it ends
 * on.
 */
using RagnaCycle;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : EngineTest
{
    private readonly GameHudMediator hud;

    public HudTests()
    {
        StartGame();
        hud = Find<GameHudMediator>("HUD");
    }

    /// <summary>
    /// Uses activeSelf, so the answer is the badge's own flag, whatever its parents' state.
    /// </summary>
    private static bool Badge(string tab) => GameObject.Find("HUD/TabBar/" + tab).transform.Find("Badge").gameObject.activeSelf;

    [Fact]
    public void BadgesFollowTheModelsAndStayOffOnLockedTabs()
    {
        // The seed: a new hero, a tombstone, the shop offer in 90 s, enough for the quest chest (1000 iron, 500 coins).
        Assert.True(Badge("HeroTab"));
        Assert.True(Badge("ColonyTab"));
        Assert.False(Badge("ShopTab"));
        Assert.True(Badge("HomeTab"));

        var resources = Resolve<ResourcesModel<ResourcesVO>>();
        // 499 coins is one short of the quest chest's 500, so the Home badge goes off.
        resources.SetResources(new ResourcesVO(new[] { 100, 0, 1000, 499 }), ResourcesReason.BuildingConstruction);
        Assert.False(Badge("HomeTab"));
        var player = Resolve<PlayerModel>();
        // Pending battle reports turn the Home badge on by themselves, even when the chest cannot
        // be afforded.
        player.HasPendingBattleReports.Value = true;
        Assert.True(Badge("HomeTab"));
        player.HasPendingBattleReports.Value = false;
        Assert.False(Badge("HomeTab"));
        resources.SetResources(new ResourcesVO(new[] { 100, 0, 1000, 500 }), ResourcesReason.BuildingConstruction);
        Assert.True(Badge("HomeTab"));

        // The offer is due one server second from now. A run of 1.1 s lets the tick pass it.
        player.NextShopOfferAvailability.Value = Resolve<ServerModel>().UTCTime.Value + 1;
        Engine.Run(1.1f);
        Assert.True(Badge("ShopTab"));

        // Making a button non-interactable locks its tab. After UpdateNotification, locked tabs
        // show no badge, whatever their model holds.
        Find<Button>("HeroTab").interactable = false;
        Find<Button>("ShopTab").interactable = false;
        Resolve<MapModel>().Tombstones.Clear();
        ResolveInScene<RagnaCycle.UISignal.UpdateNotification>().Fire();
        Assert.False(Badge("HeroTab"));
        Assert.False(Badge("ShopTab"));
        Assert.False(Badge("ColonyTab"));

        Resolve<MapModel>().Tombstones.Add(4);
        ResolveInScene<RagnaCycle.MapSignal.TombestoneUpdateSignal>().Fire();
        Assert.True(Badge("ColonyTab"));
        Find<Button>("ColonyTab").interactable = false;
        ResolveInScene<RagnaCycle.MapSignal.TombestoneUpdateSignal>().Fire();
        // Locking the Colony tab hides its badge on the next tombstone signal, even though a
        // tombstone is still present.
        Assert.False(Badge("ColonyTab"));
    }

    [Fact]
    public void SelectingATabSlidesTheStripAndShowsTheHeaderOnHomeAndColonyOnly()
    {
        var content = (RectTransform)GameObject.Find("HUD/Content").transform;
        var header = GameObject.Find("HUD/PlayerInfosHeader");

        Find<TabButton>("ColonyTab").OnClick();
        Engine.Run(0.15f);
        // Midway through the slide the strip lies strictly between 0 and its end position.
        Assert.InRange(content.anchoredPosition.x, -5249, -1);
        Engine.Run(0.2f);
        // The slide to Colony settles at −5250 within 0.35 s. The Shop tab settles at −750.
        Assert.Equal(-5250, content.anchoredPosition.x, 1);
        Assert.True(header.activeSelf);
        Assert.Equal(TabName.Colony, Resolve<GameManager>().LastActiveTab);

        Find<TabButton>("ShopTab").OnClick();
        Engine.Run(0.4f);
        Assert.Equal(-750, content.anchoredPosition.x, 1);
        Assert.False(header.activeSelf);

        // While switching is locked, a click on a tab neither moves the strip nor changes the last
        // active tab.
        hud.IsTabSwitchLocked = true;
        Find<TabButton>("HomeTab").OnClick();
        Engine.Run(0.4f);
        Assert.Equal(-750, content.anchoredPosition.x, 1);
        Assert.Equal(TabName.Shop, Resolve<GameManager>().LastActiveTab);
    }

    [Fact]
    public void TheTimerLabelCountsTheSeasonDown()
    {
        var label = Find<RagnaUIText>("SeasonTimer");
        var remaining = Resolve<ServerModel>().SeasonRemainingTime.Value;
        Assert.Equal(remaining.ToTimeString(false), label.text);
        Engine.Run(1.05f);
        Assert.Equal((remaining - 1).ToTimeString(false), label.text);
        // A span of a day or more shows as "Nd" before hh:mm:ss. Shorter spans show hh:mm:ss
        // alone.
        Assert.Equal("2d 05:03:09", (2 * 86400 + 5 * 3600 + 3 * 60 + 9).ToTimeString(false));
        Assert.Equal("00:00:59", 59.ToTimeString(false));
    }

    [Fact]
    public void HudFadesTogglesItsCanvasesAndOpensTheShop()
    {
        var group = hud.GetComponent<CanvasGroup>();
        hud.Hide();
        Engine.Run(0.4f);
        Assert.Equal(0, group.alpha);
        hud.Show();
        Engine.Run(0.4f);
        Assert.Equal(1, group.alpha);

        ResolveInScene<RagnaCycle.UISignal.SetHUDEnabledSignal>().Fire(false);
        // A false SetHUDEnabledSignal turns off both the HUD canvas and the screen-space canvas.
        Assert.False(hud.GetComponent<Canvas>().enabled || Find<Canvas>("ScreenSpaceCanvas").enabled);

        bool? opened = null;
        var showShop = ResolveInScene<RagnaCycle.UISignal.ShowShopSignal>();
        showShop += value => opened = value;
        hud.OpenShopTab();
        Assert.True(opened);
    }
}
