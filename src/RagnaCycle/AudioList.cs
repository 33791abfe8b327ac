/*
 * Holds the game's sound clip names as string constants, each value equal to its field's name. The
 * host's audio setup reads every field of this class by reflection and makes one clip per value,
 * so a constant added here also gets a clip in the clip list.
 */
namespace RagnaCycle
{
	/// <summary>
	/// The names of the game's sound clips.
	/// </summary>
	public static class AudioList
	{
		/// <summary>
		/// AudioManager finds clips by comparing names, so each value must match the clip's name
		/// exactly; a mismatch only logs a warning and plays nothing.
		/// </summary>
		public const string BuildingCancelBuild = "BuildingCancelBuild";
		public const string BuildingDrop = "BuildingDrop";
		public const string BuildingMove = "BuildingMove";
		public const string BuildingRemove = "BuildingRemove";
		public const string BuildingSelectMenu = "BuildingSelectMenu";
		public const string BuildingValidateBuild = "BuildingValidateBuild";
		public const string CardAppear = "CardAppear";
		public const string CrateFall = "CrateFall";
		public const string CratePackBucks = "CratePackBucks";
		public const string CratePackCoins = "CratePackCoins";
		public const string CratePackHero = "CratePackHero";
		public const string CratePackHeroPromotion = "CratePackHeroPromotion";
		public const string CratePackHeroUnlocked = "CratePackHeroUnlocked";
		public const string CratePackIron = "CratePackIron";
		public const string CratePackYouGot = "CratePackYouGot";
		public const string ColonyTrack = "ColonyTrack";
		public const string MothershipAmbienceLoop = "MothershipAmbienceLoop";
		public const string SpaceshipLandingOnHQ = "SpaceshipLandingOnHQ";
	}
}
