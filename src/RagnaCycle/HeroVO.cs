using System.Collections.Generic;
using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A hero, from the data file: its texts' keys, rarity, icons (alive, and dead while not owned) and the
	/// tokens each level costs.
	/// </summary>
	public class HeroVO : IIdentifiableVO
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Type { get; set; }

		public HeroRarity Rarity { get; set; }

		public int IconId { get; set; }

		public int IconDeadId { get; set; }

		/// <summary>The tokens to reach the next level, by the current level (0: not owned yet).</summary>
		public List<int> TokenPrices { get; set; }
	}
}
