namespace RagnaCycle
{
	/// <summary>
	/// One reward of a crate: an amount of a currency, or of a hero's tokens.
	/// </summary>
	public class CrateRewardVO
	{
		public CrateRewardType Type { get; set; }

		public int Value { get; set; }

		public int Amount { get; set; }
	}
}
