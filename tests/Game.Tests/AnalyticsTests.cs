/*
 * Checks the analytics events the game records, as captured by the Analytics.Calls stub. Each test
 * starts the game, then either changes resources through the resources model or calls the
 * analytics manager directly, and reads the recorded calls with SetUserId filtered out. A resource
 * change is expected to log one event for each tracked currency whose total changed, named by
 * currency and sign, with the level and balances attached. Direct LogEvent calls carry only the
 * fields they are given plus the standard balances, and registered targets get every call
 * alongside the Unity record.
 */
using System.Collections.Generic;
using System.Linq;
using RagnaCycle;
using UnityEngine.Analytics;
using Xunit;
using Zendenor;

public class AnalyticsTests : EngineTest
{
    public AnalyticsTests() => StartGame();

    /// <summary>
    /// SetUserId calls are dropped so that only game events are counted. ToList takes a snapshot,
    /// so a later Analytics.Calls.Clear does not empty a list already read.
    /// </summary>
    private static List<(string name, IDictionary<string, object> data)> Events() => Analytics.Calls.Where(c => c.name != "SetUserId").ToList();

    /// <summary>
    /// The amounts are new totals, not deltas, in the order HC, an untracked slot, SC1, SC2. For
    /// example 100, 0, 1100, 800 from the seed leaves HC and SC2 as they were and lowers SC1 by
    /// 100.
    /// </summary>
    private static void Change(ResourcesReason reason, int id, bool firstHCSpent, params int[] amounts) =>
        Resolve<ResourcesModel<ResourcesVO>>().SetResources(new ResourcesVO(amounts), reason, id, firstHCSpent);

    [Fact]
    public void ABuildingPurchaseLogsTheSpendWithLevelAndBalances()
    {
        // The seed: level 3, balances 100 bucks, 1200 iron, 800 coins.
        Change(ResourcesReason.BuildingConstruction, 7, false, 100, 0, 1100, 800);

        var (name, data) = Assert.Single(Events());
        Assert.Equal("SC1_Spent", name);
        Assert.Equal("BuildingConstruction", data["Message"]);
        Assert.Equal(-100, data["Value"]);
        Assert.Equal("Id_7", data["Id"]);
        Assert.Equal(3, data["CurrentLevel"]);
        Assert.Equal(1100, data["CurrentSC1Amount"]);
        Assert.Equal(800, data["CurrentSC2Amount"]);
        Assert.Equal(100, data["CurrentHCAmount"]);
    }

    [Fact]
    public void EachChangedCurrencyLogsReceivedOrSpentBySign()
    {
        // From the seed this gives HC -10, SC1 +100 and SC2 -100, logged in HC, SC1, SC2 order.
        // The second slot goes from 0 to 9 and logs nothing.
        Change(ResourcesReason.BuildingConstruction, 1, false, 90, 9, 1300, 700);
        Assert.Equal(new[] { "HC_Spent", "SC1_Received", "SC2_Spent" }, Events().Select(e => e.name));
        Assert.Equal(new object[] { -10, 100, -100 }, Events().Select(e => e.data["Value"]));

        Analytics.Calls.Clear();
        // A true firstHCSpent flag renames the HC spend to HC_Spent_First. The next call raises HC
        // from 80 to 95 and logs HC_Received.
        Change(ResourcesReason.BuildingConstruction, 1, true, 80, 9, 1300, 700);
        Change(ResourcesReason.BuildingConstruction, 1, false, 95, 9, 1300, 700);
        Assert.Equal(new[] { "HC_Spent_First", "HC_Received" }, Events().Select(e => e.name));
    }

    [Fact]
    public void InitializationAndUnchangedBalancesLogNothing()
    {
        Assert.Empty(Events());
        // UserInitialization logs nothing even though it zeroes every balance, and the following
        // call finds all balances unchanged.
        Change(ResourcesReason.UserInitialization, 0, false, 0, 0, 0, 0);
        Change(ResourcesReason.BuildingConstruction, 0, false, 0, 0, 0, 0);
        Assert.Empty(Events());
    }

    [Fact]
    public void LogEventSendsOnlyTheGivenArgumentsWithThePrefixedId()
    {
        var analytics = Resolve<IAnalyticsManager>();
        analytics.LogEvent("Tutorial");
        analytics.LogEvent("Quest", "done", id: "42");
        var events = Events();
        // A bare LogEvent still attaches the level and the three balances, in this key order, and
        // no Message, Value or Id.
        Assert.Equal(new[] { "CurrentLevel", "CurrentSC1Amount", "CurrentSC2Amount", "CurrentHCAmount" }, events[0].data.Keys);
        Assert.Equal("done", events[1].data["Message"]);
        // A message given without a value adds no Value key, and the id is sent with the Id_
        // prefix.
        Assert.False(events[1].data.ContainsKey("Value"));
        Assert.Equal("Id_42", events[1].data["Id"]);
    }

    private class RecordingTarget : IAnalyticsTarget
    {
        /// <summary>
        /// Keeps each call as a short text in arrival order. Init records nothing.
        /// </summary>
        public readonly List<string> Logged = new List<string>();
        public void Init(string appId) { }
        public void IdentifyUser(string userId) => Logged.Add("user " + userId);
        public void LogEvent(string eventName, IDictionary<string, object> data) => Logged.Add(eventName);
        public void LogRevenue(string productId, decimal price, string currency, string receipt, string signature) => Logged.Add("revenue " + productId);
    }

    [Fact]
    public void RegisteredTargetsGetEveryCallBesideUnityAnalytics()
    {
        var analytics = Resolve<IAnalyticsManager>();
        var target = new RecordingTarget();
        analytics.RegisterTarget(target);
        // The null registration must not break the calls that follow. The shared target list is
        // expected to hold two entries afterwards.
        analytics.RegisterTarget(null);
        analytics.IdentifyUser("player-0001");
        analytics.LogEvent("Shop");
        analytics.LogRevenue("gems", 4.99m, "USD", "", null);
        Assert.Equal(new[] { "user player-0001", "Shop", "revenue gems" }, target.Logged);
        Assert.Equal(2, Resolve<List<IAnalyticsTarget>>().Count);
        // Shop is still the last recorded call, so LogRevenue adds no entry to Analytics.Calls.
        Assert.Equal("Shop", Events().Last().name);
    }
}
