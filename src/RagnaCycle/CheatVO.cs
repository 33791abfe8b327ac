namespace RagnaCycle
{
	/// <summary>
	/// The local cheat flags of the developer console, with their defaults from the data file.
	/// </summary>
	public class CheatVO
	{
		public bool isDefenseUnitInvincible;
		public bool isHeroInvincible;
		public bool isOffensiveUnitInvincible;
		public bool isBuildingInvincible;
		public bool isSkillDeactivated;
		public bool isPassiveAIHero;
		public bool isHeroShootingWhileWalking;
		public bool isAutoPlayUseAutoSkill;
		public bool isSpawningOffensiveNeeded;
		public bool isSpawningDefensiveNeeded;
		public bool isHeroTargetFoward;
	}
}
