using System.Collections.Generic;

namespace RagnaCycle
{
	/// <summary>
	/// A crate to open, with the rewards it gives.
	/// </summary>
	public class CrateOpeningVO
	{
		public CrateVO Crate { get; set; }

		public List<CrateRewardVO> Rewards { get; set; }
	}
}
