using System.Collections.Generic;
using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A kind of crate: its price, the asset of its model, and what it gives: its rewards, or the crates it
	/// holds.
	/// </summary>
	public class CrateVO : IIdentifiableVO
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public ResourcesVO Cost { get; set; }

		public int PrefabAssetId { get; set; }

		public List<CrateRewardVO> Rewards { get; set; } = new List<CrateRewardVO>();

		public List<int> Crates { get; set; } = new List<int>();
	}
}
