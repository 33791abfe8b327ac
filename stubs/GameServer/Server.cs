// Stand-in for the game's server: in-process, it keeps one player's state in memory, read from a small seed
// file, and answers each request from the request's data and that state. Its settings file (settings.json
// beside the program, under GameServer/) names the seed, the debug mode and the admin token;
// GAME_SERVER_DEBUG overrides the debug mode. Each request it receives is printed.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server
    {
        private readonly JObject settings;
        private readonly JObject player;

        public Server() : this(Path.Combine(AppContext.BaseDirectory, "GameServer", "settings.json")) { }

        public Server(string settingsPath)
        {
            settings = JObject.Parse(File.ReadAllText(settingsPath));
            var debug = Environment.GetEnvironmentVariable("GAME_SERVER_DEBUG");
            if (debug != null) settings["debug"] = bool.Parse(debug);
            player = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(settingsPath), (string)settings["seed"])));
            // The seed gives the availabilities as delays from the server's start.
            player["nextShopOffer"] = Now + (long)player["nextShopOfferIn"];
            player["nextAdsCrate"] = Now + (long)player["nextAdsCrateIn"];
        }

        public bool IsDebug => (bool)settings["debug"];

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public JObject Request(string service, JObject data)
        {
            Console.WriteLine("[server] " + service + " received " + data.ToString(Formatting.None));
            switch (service)
            {
                case "Login": return Login(data);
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

        private static JObject Error(string service, string error)
        {
            Console.WriteLine("[server] " + service + " refused: " + error);
            return new JObject { ["success"] = false, ["error"] = error };
        }
    }
}
