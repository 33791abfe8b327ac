// Stand-in for the game's server: in-process, it keeps one player's state in memory, read from a small seed
// file, and answers each request from the request's data and that state. Its settings file (settings.json
// beside the program, under GameServer/) names the seed, the game's data file (for the buildings' prices), the
// debug mode and the admin token; GAME_SERVER_DEBUG overrides the debug mode. Each request it receives is
// printed.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server
    {
        private readonly JObject settings;
        private readonly JObject player;
        private readonly JObject gameData;

        public Server() : this(Path.Combine(AppContext.BaseDirectory, "GameServer", "settings.json")) { }

        public Server(string settingsPath)
        {
            settings = JObject.Parse(File.ReadAllText(settingsPath));
            var debug = Environment.GetEnvironmentVariable("GAME_SERVER_DEBUG");
            if (debug != null) settings["debug"] = bool.Parse(debug);
            var folder = Path.GetDirectoryName(settingsPath);
            player = JObject.Parse(File.ReadAllText(Path.Combine(folder, (string)settings["seed"])));
            gameData = JObject.Parse(File.ReadAllText(Path.Combine(folder, (string)settings["gameData"])));
            // The seed gives the availabilities as delays from the server's start.
            player["nextShopOffer"] = Now + (long)player["nextShopOfferIn"];
            player["nextAdsCrate"] = Now + (long)player["nextAdsCrateIn"];
            player["shieldEnd"] = Now + (long)player["shieldEndIn"];
        }

        public bool IsDebug => (bool)settings["debug"];

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>The request is handled when received; its answer arrives at the next frame, as over a network.</summary>
        public void Request(string service, JObject data, Action<JObject> onAnswer)
        {
            var answer = Handle(service, data);
            UnityEngine.Engine.Later(() => onAnswer(answer));
        }

        private JObject Handle(string service, JObject data)
        {
            Console.WriteLine("[server] " + service + " received " + data.ToString(Formatting.None));
            switch (service)
            {
                case "Login": return Login();
                case "AddBuilding": return AddBuilding(data);
                case "MoveBuilding": return MoveBuilding(data);
                case "RemoveBuilding": return RemoveBuilding(data);
                case "SetUserName": return SetUserName(data);
                case "ClaimQuestCrate": return ClaimQuestCrate(data);
                case "Cheat": return Cheat(data);
                default: return Error(service, "unknown service");
            }
        }

        /// <summary>The player's whole state, the server's time and the end of the running season.</summary>
        private JObject Login()
        {
            var seasonLength = (long)settings["seasonLength"];
            return new JObject
            {
                ["success"] = true,
                ["debug"] = IsDebug,
                ["serverTime"] = Now,
                ["seasonEnd"] = (Now / seasonLength + 1) * seasonLength,
                ["player"] = player.DeepClone()
            };
        }

        private JArray Slots => (JArray)player["map"]["slots"];

        private JToken Slot(JObject data) => Slots.FirstOrDefault(s => (int)s["Id"] == (int)data["SlotId"]);

        /// <summary>
        /// Takes the cost from the balances; with convert, the missing soft currencies are paid in premium at the
        /// settings' rate. The error, or null once paid.
        /// </summary>
        private string Pay(JToken costToken, bool convert, out bool firstPremiumSpent)
        {
            var cost = costToken["Resources"].ToObject<int[]>();
            var resources = player["resources"].ToObject<int[]>();
            var premium = cost[0];
            firstPremiumSpent = false;
            for (int i = 1; i < cost.Length; i++)
            {
                var missing = cost[i] - resources[i];
                if (missing <= 0) continue;
                if (!convert) return "not enough resources";
                premium += (missing + (int)settings["softPerPremium"] - 1) / (int)settings["softPerPremium"];
                cost[i] = resources[i];
            }
            if (resources[0] < premium) return "not enough premium";
            resources[0] -= premium;
            for (int i = 1; i < cost.Length; i++) resources[i] -= cost[i];
            firstPremiumSpent = premium > 0 && !(bool)player["hasSpentPremium"];
            player["hasSpentPremium"] = (bool)player["hasSpentPremium"] || premium > 0;
            player["resources"] = JArray.FromObject(resources);
            return null;
        }

        private JToken Row(string table, JToken id) => gameData[table].FirstOrDefault(row => (int)row["Id"] == (int)id);

        /// <summary>A new slot for the building at the corner cell, paid from the balances.</summary>
        private JObject AddBuilding(JObject data)
        {
            var template = Row("BuildingModel", data["BuildingId"]);
            if (template == null) return Error("AddBuilding", "unknown building");
            var error = Pay(template["Cost"], (bool)data["ConvertMissingResources"], out var firstPremiumSpent);
            if (error != null) return Error("AddBuilding", error);
            var slot = new JObject
            {
                ["Id"] = Slots.Select(s => (int)s["Id"]).DefaultIfEmpty(0).Max() + 1,
                ["BuildingId"] = data["BuildingId"],
                ["Level"] = 1,
                ["x"] = data["X"],
                ["y"] = data["Y"],
                ["z"] = data["Z"]
            };
            Slots.Add(slot);
            return new JObject { ["success"] = true, ["slot"] = slot, ["resources"] = player["resources"], ["firstHCSpent"] = firstPremiumSpent };
        }

        /// <summary>
        /// Buys a crate: each crate it holds (or itself) gives the rewards of its definition. Tokens of a hero not owned
        /// yet unlock it (level 1) once they reach its first price; they are kept toward its next level.
        /// </summary>
        private JObject ClaimQuestCrate(JObject data)
        {
            var crate = Row("CrateModel", data["CrateId"]);
            if (crate == null) return Error("ClaimQuestCrate", "unknown crate");
            var error = Pay(crate["Cost"], false, out var firstPremiumSpent);
            if (error != null) return Error("ClaimQuestCrate", error);
            var afterCost = player["resources"].DeepClone();
            var resources = player["resources"].ToObject<int[]>();
            var heroes = (JArray)player["heroes"];
            var ids = crate["Crates"]?.Select(id => (int)id).ToList() ?? new System.Collections.Generic.List<int> { (int)crate["Id"] };
            var opened = new JArray();
            foreach (var id in ids)
            {
                var rewards = Row("CrateModel", id)["Rewards"];
                opened.Add(new JObject { ["crateId"] = id, ["rewards"] = rewards });
                foreach (var reward in rewards.Where(r => (string)r["Type"] == "Currency")) resources[(int)reward["Value"]] += (int)reward["Amount"];
                foreach (var reward in rewards.Where(r => (string)r["Type"] == "Tokens"))
                {
                    var hero = heroes.FirstOrDefault(h => (int)h["id"] == (int)reward["Value"]);
                    if (hero == null) heroes.Add(hero = new JObject { ["id"] = reward["Value"], ["level"] = 0, ["tokens"] = 0, ["isNew"] = false });
                    hero["tokens"] = (int)hero["tokens"] + (int)reward["Amount"];
                    var unlockPrice = (int)Row("HeroDataModel", hero["id"])["TokenPrices"][0];
                    if ((int)hero["level"] == 0 && (int)hero["tokens"] >= unlockPrice)
                    {
                        hero["level"] = 1;
                        hero["isNew"] = hero["isJustUnlocked"] = true;
                    }
                }
            }
            player["resources"] = JArray.FromObject(resources);
            var answer = new JObject
            {
                ["success"] = true, ["crates"] = opened, ["heroes"] = heroes.DeepClone(), ["resourcesAfterCost"] = afterCost,
                ["resources"] = player["resources"], ["firstHCSpent"] = firstPremiumSpent
            };
            foreach (var hero in heroes) ((JObject)hero).Remove("isJustUnlocked");
            return answer;
        }

        private JObject MoveBuilding(JObject data)
        {
            var slot = Slot(data);
            if (slot == null) return Error("MoveBuilding", "unknown slot");
            slot["x"] = data["X"];
            slot["y"] = data["Y"];
            slot["z"] = data["Z"];
            return new JObject { ["success"] = true, ["slot"] = slot };
        }

        private JObject RemoveBuilding(JObject data)
        {
            var slot = Slot(data);
            if (slot == null) return Error("RemoveBuilding", "unknown slot");
            slot.Remove();
            return new JObject { ["success"] = true };
        }

        private JObject SetUserName(JObject data)
        {
            player["name"] = data["Name"];
            return new JObject { ["success"] = true, ["name"] = player["name"] };
        }

        /// <summary>Accepted only with the admin token of the settings; the cheat's effect is not rebuilt here.</summary>
        private JObject Cheat(JObject data)
        {
            if ((string)data["Token"] != (string)settings["adminToken"]) return Error("Cheat", "wrong admin token");
            Console.WriteLine("[server] cheat " + data["Cheat"] + " accepted");
            return new JObject { ["success"] = true };
        }

        private static JObject Error(string service, string error)
        {
            Console.WriteLine("[server] " + service + " refused: " + error);
            return new JObject { ["success"] = false, ["error"] = error };
        }
    }
}
