namespace RagnaCycle
{
	/// <summary>
	/// A hero's rarity; the values start at 1, None marks no hero.
	/// </summary>
	public enum HeroRarity
	{
		None,
		Common,
		Rare,
		Epic,
		Legendary
	}

	/// <summary>
	/// What a crate's reward gives: currency (Value: its ResourceType) or hero tokens (Value: the hero's id).
	/// </summary>
	public enum CrateRewardType
	{
		Currency,
		Tokens
	}
}
