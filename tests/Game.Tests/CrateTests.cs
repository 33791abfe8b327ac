/*
 * Drives the crate-opening flow through the host's own input lines. Each test either starts the
 * game and claims the quest chest, or builds a one-crate queue by hand. It then taps through the
 * cards with Special's OnClicked. Finally it checks the controller's labels, the models and the
 * printed output. The seed and rewards in the class summary give the expected figures of the
 * quest-chest tests.
 */
using System.Collections.Generic;
using System.Linq;
using RagnaCycle;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The quest chest holds the wooden crate (300 coins, 10 Knight tokens) and the iron crate (6 Archer tokens, 500
/// iron, 5 bucks). The seed: 100 bucks, 1200 iron, 800 coins; the Knight owned (12 tokens), the Archer not (5 tokens).
/// </summary>
public class CrateTests : EngineTest
{
    /// <summary>
    /// The constructor finds the controller in the scene that StartGame ends on. The level-up test
    /// finds it again after reloading Main, because the reload puts a new copy in place.
    /// </summary>
    private OpenCrateController controller;

    public CrateTests()
    {
        StartGame();
        controller = Find<OpenCrateController>("CrateOpening");
    }

    /// <summary>
    /// The wait is written with the invariant culture so that 0.05 keeps its dot whatever the
    /// machine's locale is. The default waits 3 s after the tap.
    /// </summary>
    private static string Tap(float wait = 3) => Output("send Special OnClicked", "wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));

    private static string Claim() => Output("send QuestCrate OnClick", "wait 3");

    /// <summary>
    /// Uses activeInHierarchy, so an object whose parent is inactive also counts as not shown.
    /// </summary>
    private static bool Shown(string name) => Find<Transform>(name).gameObject.activeInHierarchy;

    [Fact]
    public void ClaimingTheQuestChestPaysUpdatesTheModelsAndDealsTheFirstCardWithItsCounter()
    {
        Analytics.Calls.Clear();
        var output = Claim();
        Assert.Contains("[server] ClaimQuestCrate received {\"CrateId\":3}", output);
        // Both soft currencies are spent first, iron (SC1) and then coins (SC2). After that come
        // the hard currency and both soft currencies received.
        Assert.Equal(new[] { "SC1_Spent", "SC2_Spent", "HC_Received", "SC1_Received", "SC2_Received" }, Analytics.Calls.Select(c => c.name));
        // The order is bucks, an unused slot, iron and coins. Bucks: 100 + 5 = 105. Iron: 1200 −
        // 1000 + 500 = 700. Coins: 800 − 500 + 300 = 600.
        Assert.Equal(new[] { 105, 0, 700, 600 }, Resolve<ResourcesModel<ResourcesVO>>().Resources.Value.Resources);
        var archer = Resolve<HeroModel>().GetUserHeroVO(2);
        // The Archer was not owned and had 5 tokens. It gains 6 tokens, giving 11, at level 1.
        Assert.Equal((1, 11), (archer.Level, archer.Tokens));

        Assert.True(Shown("Special") && Shown("CrateOpening") && Shown("WoodCrate(Clone)"));
        Assert.Equal("1", controller.cardCountLabel.text);
        Assert.Equal("+ 300", controller.currencyRewardAmountLabel.text);
        Assert.Equal("600", controller.currencyLabel.text);
        // The slider is the coin total over the coin cap: 600 / 5000 = 0.12.
        Assert.Equal(600f / 5000, controller.currencySlider.value, 4);
        Assert.Contains("plays CratePackCoins", output);
    }

    [Fact]
    public void AHeroCardCountsItsTokensFromTheOldTotalAndTellsAPromotion()
    {
        Claim();
        Play("send Special OnClicked");
        // A single short step catches the token counter near its start. This shows that it counts
        // up from the Knight's old 12, not from zero.
        Engine.Step(0.0667f);
        Assert.Equal("Knight", controller.heroNameLabel.text);
        Assert.Equal("Melee", controller.heroTypeLabel.text);
        Assert.Equal("Common", controller.heroRarityLabel.text);
        Assert.Equal("x10", controller.rewardAmountLabel.text);
        Assert.Equal("Knight", controller.heroIcon.texture.name);
        Assert.Equal("RC_GENERAL_PANEL_184", controller.messageLabel.text);
        Assert.InRange(int.Parse(controller.promoteLabel.text.Split('/')[0]), 12, 14);
        Engine.Run(3);
        // The counter ends at 12 + 10 = 22 of the 20 needed. The slider therefore passes full: 22
        // / 20 = 1.1.
        Assert.Equal("22/20", controller.promoteLabel.text);
        Assert.Equal(1.1f, controller.promoteSlider.value, 3);
        Assert.True(Shown("RarityEffectCommon"));
    }

    [Fact]
    public void TheRecapShowsOneItemPerRewardThenCloseOpensTheNextCrateWhoseTapsDealOnce()
    {
        Claim();
        // The wooden crate has two rewards, coins and Knight tokens. Two taps deal both cards and
        // bring up the recap, which plays CratePackYouGot once per item.
        Tap();
        var output = Tap();
        Assert.True(Shown("recapRewardScreen") && !Shown("rewardScreen"));
        Assert.Equal(2, Find<Transform>("Row0").childCount);
        Assert.Equal(2, Regex(output, "plays CratePackYouGot"));

        // The next tap closes the recap and opens the iron crate. Only one card appears, even
        // though the tap reaches both screens.
        output = Tap();
        Assert.True(Shown("IronCrate(Clone)") && Shown("rewardScreen"));
        Assert.Equal(1, Regex(output, "plays CardAppear"));
        Assert.Equal("Archer", controller.heroNameLabel.text);
        Assert.Equal("RC_GENERAL_PANEL_183", controller.messageLabel.text);
        // 5 old tokens plus 6 new ones give 11 of the 20 needed.
        Assert.Equal("11/20", controller.promoteLabel.text);
        Assert.True(Shown("RarityEffectRare"));
        Assert.Equal("Archer", Find<RagnaUIText>("HeroName").text);
        // Row0 now holds three children, one for each of the iron crate's three rewards.
        Assert.Equal(3, Find<Transform>("Row0").childCount);
    }

    private static int Regex(string text, string pattern) => System.Text.RegularExpressions.Regex.Matches(text, pattern).Count;

    [Fact]
    public void ATapDuringACardsFlightFinishesIt()
    {
        // After 0.2 s the first card is still in flight, so the coin counter has not reached its
        // final 600.
        Output("send QuestCrate OnClick", "wait 0.2");
        Assert.NotEqual("600", controller.currencyLabel.text);
        Tap(0.05f);
        Assert.Equal("600", controller.currencyLabel.text);
        // The tap completes the flight at once: the counter jumps to its end value and the card's
        // scale reaches zero.
        Assert.Equal(Vector3.zero, controller.Card.localScale);
    }

    [Fact]
    public void ACurrencyAtOrOverItsCapCountsFromTheCap()
    {
        var resources = Resolve<ResourcesModel<ResourcesVO>>();
        // The coin cap drops to 550, while the claim leaves 600 coins, so the count starts at the
        // cap rather than below it.
        resources.MaxResources = new ResourcesVO(new[] { 1000, 0, 5000, 550 });
        Output("send QuestCrate OnClick");
        Engine.Step(0.1f);
        Assert.InRange(int.Parse(controller.currencyLabel.text), 550, 560);
        Engine.Run(3);
        Assert.Equal("600", controller.currencyLabel.text);
    }

    /// <summary>
    /// Opens a single hand-built crate with one currency reward and taps once, so the next tap acts
    /// on the last crate in the queue.
    /// </summary>
    private OpenCrateFullscreenContent OpenOne()
    {
        var content = Find<OpenCrateFullscreenContent>("Special");
        content.gameObject.SetActive(true);
        controller.gameObject.SetActive(true);
        // Takes the crate with id 1 from the game data. Its only reward is one currency item.
        var crate = new CrateOpeningVO { Crate = Resolve<GameDataModel>().CrateModel.Get(1), Rewards = new List<CrateRewardVO> { new CrateRewardVO { Type = CrateRewardType.Currency, Value = 3, Amount = 1 } } };
        content.Init(new Queue<CrateOpeningVO>(new[] { crate }));
        Engine.Run(3);
        Tap();
        return content;
    }

    [Fact]
    public void AfterTheLastCrateCloseShowsAPendingLevelUpOrReturnsToTheBattleOrToTheMainScreen()
    {
        var player = Resolve<PlayerModel>();
        player.IsLevelUpPending = true;
        OpenOne();
        // The level-up case: closing the last crate shows LevelUp and clears the pending flag.
        Tap(0.1f);
        Assert.True(Shown("LevelUp"));
        Assert.False(player.IsLevelUpPending);

        // The battle case: with a battle active, closing the last crate loads the Game scene.
        Resolve<BattleModel>().IsActive = true;
        OpenOne();
        Tap(0.1f);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // Main is loaded again so the last case runs there. The controller must be found again
        // because the reload puts in a new object.
        SceneManager.LoadScene("Main");
        Engine.Step(0.1f);
        controller = Find<OpenCrateController>("CrateOpening");
        Resolve<BattleModel>().IsActive = false;

        var closed = 0;
        var signal = ResolveInScene<RagnaCycle.UISignal.OnCreateRewardClose>();
        // The main-screen case counts OnCreateRewardClose, which must fire exactly once, hide both
        // crate screens and turn the HUD canvas back on.
        signal += () => closed++;
        OpenOne();
        Tap(0.1f);
        Assert.Equal(1, closed);
        Assert.False(Shown("Special") || Shown("CrateOpening"));
        Assert.True(Find<Canvas>("HUD").enabled);
    }

    [Fact]
    public void TheTestSceneTapsEndsAndReloadsItsCrateAndTellsAMissingReference()
    {
        SceneManager.LoadScene("CratesOpeningTest");
        Engine.Step(0.1f);
        // In the test scene a click opens the crate and a second click bumps it. The E key ends
        // it, and Space destroys it and spawns a fresh crate that is not in the Open state.
        Play("click 10 10");
        var crate = Find<Animator>("TestCrate(Clone)");
        Assert.True(crate.GetCurrentAnimatorStateInfo(0).IsName("Open"));
        Play("click 10 10");
        Assert.True(crate.GetCurrentAnimatorStateInfo(0).IsName("Bump"));
        Play("key E");
        Assert.True(crate.GetCurrentAnimatorStateInfo(0).IsName("End"));
        Play("key Space", "wait 0.1");
        Assert.True(crate == null);
        Assert.False(Find<Animator>("TestCrate(Clone)").GetCurrentAnimatorStateInfo(0).IsName("Open"));

        var tester = Find<CratesOpeningTestingController>("CratesOpeningTesting");
        // The clone stays inactive until cratePrefab is set to null, so its startup code already
        // sees the missing reference when it is turned on.
        var broken = Object.Instantiate(tester.gameObject);
        broken.SetActive(false);
        broken.GetComponent<CratesOpeningTestingController>().SetField("cratePrefab", null);
        Assert.Contains("Error: Crate Prefab missing", Capture(() => { broken.SetActive(true); Engine.Step(0.1f); }));
    }
}
