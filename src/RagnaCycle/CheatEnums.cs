namespace RagnaCycle
{
	/// <summary>
	/// The server's cheats, by the number the server knows them by.
	/// </summary>
	public enum CheatEnums
	{
		ClearForcedPVP,
		RefillStorage,
		EndSeason,
		ClearHeroes,
		ResetPlayer,
		UnlockHeroes,
		AddTrophies,
		ResetTrophies,
		ResetDummyUserMaps,
		PopulateLeaderboard,
		RefreshQuestsTimer,
		UnlockMothership,
		UnlockCampaign,
		SetPlayerXP
	}
}
