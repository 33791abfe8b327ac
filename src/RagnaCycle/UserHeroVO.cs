using System;

namespace RagnaCycle
{
	/// <summary>
	/// One of the player's heroes: level 0 while not owned yet, and the tokens gathered toward the next level.
	/// </summary>
	public class UserHeroVO
	{
		public HeroVO HeroVO { get; set; }

		public int Level { get; set; }

		public int Tokens { get; set; }

		/// <summary>Not looked at yet.</summary>
		public bool IsNew { get; set; }

		/// <summary>Owned since the last reward, and not announced yet.</summary>
		public bool IsJustUnlocked { get; set; }

		public int TokenUpgradePrice
		{
			get { return HeroVO.TokenPrices[Math.Min(Level, HeroVO.TokenPrices.Count - 1)]; }
		}
	}
}
