using System;

namespace RagnaCycle
{
	/// <summary>
	/// What a building is; a building may be several of these.
	/// </summary>
	[Flags]
	public enum BuildingType
	{
		None = 0,
		MainBuilding = 1,
		Wall = 2,
		Spawning = 4,
		Defense = 8
	}

	/// <summary>
	/// How attackers rank a building as a target.
	/// </summary>
	public enum AttackTargetType
	{
		Main,
		Defense,
		Other
	}

	/// <summary>
	/// The cameras of the main screen's tabs.
	/// </summary>
	public enum TabCamera
	{
		Colony
	}

	/// <summary>
	/// The popups; a screen opens under its popup's name.
	/// </summary>
	public enum Popup
	{
		Special,
		DestroyBuilding,
		TestYourDefenses,
		BuildingInfo,
		AssignHero,
		BuildingList,
		ConvertResources,
		HeroUnlocked,
		LevelUp
	}
}
