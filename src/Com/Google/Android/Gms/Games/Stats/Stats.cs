using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>Contains methods for accessing the player's game statistics. Statistics could correspond to key indicators in the game, such as an enemies killed or items crafted. Unlike <see cref="Com.Google.Android.Gms.Games.Achievement.Achievements" /> statistics are not explicitly unlockable and will only contribute towards an achievement if an achievement is linked to that statistic. </summary>
	/// <since version="1" />
	public interface Stats
	{
		/// <summary>Asynchronously loads the improved stats for the currently signed in player.</summary>
		/// <param Name="googleApiClient">GoogleApiClient to manage the connection to the games service.</param>
		/// <param Name="forceReload">Determines whether or not the data is statistics is collected from the server or from a local cache.</param>
		/// <returns>Response receives a Com.Google.Android.Gms.Games.Stats.Stats.LoadPlayerStatsResult which will contain a Com.Google.Android.Gms.Games.Stats.PlayerStats instance.</returns>
		/// <since version="1" />
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient googleApiClient, bool forceReload);
	}

	/// <summary>The player stats loading result.</summary>
	/// <since version="1" />
	public interface Stats_LoadPlayerStatsResult : Result
	{
		/// <since version="1" />
		PlayerStats getPlayerStats();
	}
}
