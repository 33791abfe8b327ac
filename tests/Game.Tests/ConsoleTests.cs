/*
 * Exercises developer console commands sent as "console" input lines. The console opens only when
 * GAME_SERVER_DEBUG is not "false". Server cheats carry the AdminToken saved in PlayerPrefs, and
 * the server's reply says whether it applies them. Local cheats set flags or fire signals. Each
 * test starts the game itself so that environment and preferences can be set first.
 */
using System;
using Opencoding.Console;
using RagnaCycle;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ConsoleTests : EngineTest
{
    [Fact]
    public void TheConsoleOpensOnlyOnADebugServer()
    {
        // The variable is set only around StartGame and cleared in the finally block, yet the
        // console stays shut afterwards, so the check takes effect at start.
        Environment.SetEnvironmentVariable("GAME_SERVER_DEBUG", "false");
        try { StartGame(); }
        finally { Environment.SetEnvironmentVariable("GAME_SERVER_DEBUG", null); }
        var output = Output("console RefillStorage", "wait 0.1");
        Assert.Contains("The console stays shut", output);
        Assert.DoesNotContain("[server] Cheat", output);
        Assert.False(DebugConsole.IsVisible);
    }

    [Fact]
    public void ServerCheatsCarryTheSavedTokenWhichTheServerChecks()
    {
        PlayerPrefs.SetString("AdminToken", "guess");
        StartGame();
        var output = Output("console RefillStorage", "wait 0.1");
        // RefillStorage is sent as cheat 1 with parameter 0, and the server refuses the saved
        // wrong token.
        Assert.Contains("[server] Cheat received {\"Cheat\":1,\"Token\":\"guess\",\"Parameter\":0}", output);
        Assert.Contains("Cheat RefillStorage refused: wrong admin token", output);

        // UpdateToken saves the new token first, so the cheat after it in the same batch already
        // carries it.
        output = Output("console UpdateToken local-admin-token", "console UnlockCampaign 4", "wait 0.1");
        Assert.Equal("local-admin-token", PlayerPrefs.GetString("AdminToken"));
        Assert.Contains("{\"Cheat\":12,\"Token\":\"local-admin-token\",\"Parameter\":4}", output);
        Assert.Contains("Cheat UnlockCampaign applied", output);
    }

    [Fact]
    public void ANameTooShortIsRefusedLocallyALongerOneRenamesThePlayer()
    {
        StartGame();
        // A two-letter name is refused locally with no request. Three letters are sent and renamed
        // in the player model.
        var output = Output("console UpdatePlayerName ab", "wait 0.1");
        Assert.Contains("Warning: PLAYER NAME INVALID", output);
        Assert.DoesNotContain("SetUserName", output);
        output = Output("console UpdatePlayerName abc", "wait 0.1");
        Assert.Contains("[server] SetUserName received {\"Name\":\"abc\"}", output);
        Assert.Equal("abc", Resolve<PlayerModel>().Name);
    }

    [Fact]
    public void LocalCheatFlagsAreSetAndTheirSignalsFired()
    {
        StartGame();
        bool? fired = null;
        var signal = Resolve<RagnaCycle.BattleSignal.UpdateBuildingInvincibilitySignal>();
        // The fired value is recorded so that the signal can be checked as carrying true.
        signal += value => fired = value;
        Play("console InvincibleBuilding true", "console ActivateSkills false");
        Assert.True(fired);
        Assert.True(Resolve<GameDataModel>().Cheat.isBuildingInvincible);
        Assert.True(Resolve<GameDataModel>().Cheat.isSkillDeactivated);
        // An argument that is not a boolean gives an error.
        Assert.Contains("Error: Wrong arguments for InvincibleBuilding", Output("console InvincibleBuilding maybe"));
        Play("console SkipFTUE");
        Assert.False(Resolve<TutorialManager>().IsTutorialInProgress());
    }

    [Fact]
    public void UpdateEnvironementReloadsTheGameAndAppliesTheIdOnceThePlayerIsInitialized()
    {
        StartGame();
        // The game goes through the Loading scene and is back in Main within 0.5 s, with
        // environment id 2 applied.
        Play("console UpdateEnvironement 2");
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Play("wait 0.5");
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Equal(2, Resolve<PlayerModel>().EnvironmentId);
    }

    [Fact]
    public void DeveloperObjectsToggleOrStaySingle()
    {
        StartGame();
        // ToggleFPSCounter creates and then removes the counter, while a repeated
        // ActivateRecordingTool leaves one tool.
        Play("console ToggleFPSCounter", "wait 0.1");
        Assert.NotNull(GameObject.Find("FPSCounter"));
        Play("console ToggleFPSCounter", "wait 0.1");
        Assert.Null(GameObject.Find("FPSCounter"));
        Play("console ActivateRecordingTool", "wait 0.1", "console ActivateRecordingTool", "wait 0.1");
        Assert.Single(UnityEngine.Object.FindObjectsOfType<RecordingTool>());
    }
}
