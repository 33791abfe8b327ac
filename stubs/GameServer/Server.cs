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
                case "Login": return Login(data);
                case "AddBuilding": return AddBuilding(data);
                case "MoveBuilding": return MoveBuilding(data);
                case "RemoveBuilding": return RemoveBuilding(data);
                case "SetUserName": return SetUserName(data);
                case "Cheat": return Cheat(data);
                default: return Error(service, "unknown service");
            }
        }

        /// <summary>The player's whole state, the server's time and the end of the running season.</summary>
        private JObject Login(JObject data)
        {
            player["lastDevice"] = data["device"];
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
        /// A new slot for the building at the corner cell, paid from the balances; with ConvertMissingResources, the
        /// missing soft currencies are paid in premium at the settings' rate.
        /// </summary>
        private JObject AddBuilding(JObject data)
        {
            var template = gameData["BuildingModel"].FirstOrDefault(b => (int)b["Id"] == (int)data["BuildingId"]);
            if (template == null) return Error("AddBuilding", "unknown building");
            var cost = template["Cost"]["Resources"].ToObject<int[]>();
            var resources = player["resources"].ToObject<int[]>();
            var premium = cost[0];
            for (int i = 1; i < cost.Length; i++)
            {
                var missing = cost[i] - resources[i];
                if (missing <= 0) continue;
                if (!(bool)data["ConvertMissingResources"]) return Error("AddBuilding", "not enough resources");
                premium += (missing + (int)settings["softPerPremium"] - 1) / (int)settings["softPerPremium"];
                cost[i] = resources[i];
            }
            if (resources[0] < premium) return Error("AddBuilding", "not enough premium");
            resources[0] -= premium;
            for (int i = 1; i < cost.Length; i++) resources[i] -= cost[i];
            var firstPremiumSpent = premium > 0 && !(bool)player["hasSpentPremium"];
            player["hasSpentPremium"] = (bool)player["hasSpentPremium"] || premium > 0;
            player["resources"] = JArray.FromObject(resources);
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
