/*
 * Fills its tables and settings at construction by populating this object from the GameData text
 * asset as JSON. Any property the file does not set keeps its empty default.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The game's data, read from the GameData file of Resources.
	/// </summary>
	public class GameDataModel
	{
		public GameDataModel()
		{
			JsonConvert.PopulateObject(Resources.Load<TextAsset>("GameData").text, this);
		}

		/// <summary>
		/// Static, so it is shared by all instances and read by the static Localize, which lets the
		/// string extension translate keys without an instance.
		/// </summary>
		private static Dictionary<string, string> localization = new Dictionary<string, string>();

		public GameConfigs GameConfigs { get; private set; } = new GameConfigs();

		public CheatVO Cheat { get; private set; } = new CheatVO();

		public DataModel<CrateVO> CrateModel { get; private set; } = new DataModel<CrateVO>();

		public DataModel<BuildingTemplateVO> BuildingModel { get; private set; } = new DataModel<BuildingTemplateVO>();

		public DataModel<RarityVO> RarityModel { get; private set; } = new DataModel<RarityVO>();

		public DataModel<HeroVO> HeroDataModel { get; private set; } = new DataModel<HeroVO>();

		public DataModel<LeagueVO> LeagueModel { get; private set; } = new DataModel<LeagueVO>();

		public DataModel<AssetVO> AssetModel { get; private set; } = new DataModel<AssetVO>();

		/// <summary>The tutorial's steps, in order.</summary>
		public List<string> TutorialSteps { get; private set; } = new List<string>();

		/// <summary>
		/// The localization rows: text by key.
		/// </summary>
		public Dictionary<string, string> Localization
		{
			get { return localization; }
			private set { localization = value; }
		}

		public static string Localize(string key)
		{
			string text;
			// A null key, or a key with no row, comes back unchanged. For example, a key "X" with
			// no row gives "X".
			return key != null && localization.TryGetValue(key, out text) ? text : key;
		}
	}
}
