namespace RagnaCycle
{
	/// <summary>
	/// The names of the game's sound clips.
	/// </summary>
	public static class AudioList
	{
		public const string BuildingCancelBuild = "BuildingCancelBuild";
		public const string BuildingDrop = "BuildingDrop";
		public const string BuildingMove = "BuildingMove";
		public const string BuildingRemove = "BuildingRemove";
		public const string BuildingSelectMenu = "BuildingSelectMenu";
		public const string BuildingValidateBuild = "BuildingValidateBuild";
		public const string ColonyTrack = "ColonyTrack";
		public const string MothershipAmbienceLoop = "MothershipAmbienceLoop";
		public const string SpaceshipLandingOnHQ = "SpaceshipLandingOnHQ";
	}
}
