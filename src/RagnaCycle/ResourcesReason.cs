namespace RagnaCycle
{
	/// <summary>
	/// Why the balances changed; analytics logs it as the event's message.
	/// </summary>
	public enum ResourcesReason
	{
		UserInitialization,
		BuildingConstruction,
		QuestCrate,
		CrateReward
	}
}
