/*
 * Runs StartGame through the Loading scene and checks what it leaves behind: the Main scene, the
 * player and resources loaded from the seed, the analytics user id, and a server clock that ticks
 * in whole seconds.
 */
using System;
using RagnaCycle;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingTests : EngineTest
{
    [Fact]
    public void LoadingLogsInFillsTheModelsAndGoesOnToMain()
    {
        StartGame();
        Assert.Equal("Main", SceneManager.GetActiveScene().name);

        var player = Resolve<PlayerModel>();
        Assert.Equal("player-0001", player.UserId);
        Assert.Equal(3, player.Level.Value);
        var resources = Resolve<ResourcesModel<ResourcesVO>>();
        Assert.Equal(1200, resources.Resources.Value.Get(ResourceType.Soft1));
        Assert.Equal(5000, resources.MaxResources.Get(ResourceType.Soft2));
        // SetUserId is the first analytics call recorded after StartGame cleared the log.
        Assert.Equal(("SetUserId", "player-0001"), (Analytics.Calls[0].name, (string)Analytics.Calls[0].data["userId"]));

        var server = Resolve<ServerModel>();
        Assert.True(server.IsDebug);
        // Server time must fall within the last 2 s of the wall clock.
        Assert.InRange(server.UTCTime.Value, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 2, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        // 604800 s is seven days.
        Assert.InRange(server.SeasonRemainingTime.Value, 1, 604800);
    }

    [Fact]
    public void ServerTimeAndSeasonTickEachSecond()
    {
        StartGame();
        var server = Resolve<ServerModel>();
        int time = server.UTCTime.Value, remaining = server.SeasonRemainingTime.Value;
        // 2.2 s yields exactly two whole ticks: time rises by 2 and the season count falls by 2.
        Engine.Run(2.2f);
        Assert.Equal(time + 2, server.UTCTime.Value);
        Assert.Equal(remaining - 2, server.SeasonRemainingTime.Value);
    }
}
