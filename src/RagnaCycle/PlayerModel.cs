using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UniRx;

namespace RagnaCycle
{
	/// <summary>
	/// The player's profile, filled from the server's login answer.
	/// </summary>
	public class PlayerModel
	{
		public string UserId { get; private set; }

		public string Name { get; set; }

		public ReactiveProperty<int> Level { get; private set; } = new ReactiveProperty<int>();

		/// <summary>Server time at which the next shop offer, or the next crate for an ad, is available.</summary>
		public ReactiveProperty<long> NextShopOfferAvailability { get; private set; } = new ReactiveProperty<long>();

		public ReactiveProperty<long> NextAdsCrateAvailability { get; private set; } = new ReactiveProperty<long>();

		/// <summary>Ids of the buildings and structures unlocked since the player last looked.</summary>
		public List<int> NewBuidingIdList { get; private set; } = new List<int>();

		public List<int> NewStructureIdList { get; private set; } = new List<int>();

		public ReactiveProperty<bool> IsNewBuilding { get; private set; } = new ReactiveProperty<bool>();

		public ReactiveProperty<bool> IsNewStructure { get; private set; } = new ReactiveProperty<bool>();

		public ReactiveProperty<bool> HasPendingBattleReports { get; private set; } = new ReactiveProperty<bool>();

		/// <summary>Whether the colony's first landing sequence is still to be shown.</summary>
		public bool MustWatchLanding { get; set; }

		public int CurrentLeague { get; private set; }

		/// <summary>A new level that the player has not been shown yet.</summary>
		public bool IsLevelUpPending { get; set; }

		/// <summary>The player's last seen position in the leaderboard.</summary>
		public int OldLeaderboardPosition { get; set; }

		/// <summary>The look of the player's colony.</summary>
		public int EnvironmentId { get; set; }

		/// <summary>Server time at which the colony's shield against attacks ends.</summary>
		public int ShieldEndTime { get; private set; }

		public void ConsumeLevelUp()
		{
			IsLevelUpPending = false;
		}

		public void Fill(JToken player)
		{
			UserId = (string)player["userId"];
			Name = (string)player["name"];
			Level.Value = (int)player["level"];
			NextShopOfferAvailability.Value = (long)player["nextShopOffer"];
			NextAdsCrateAvailability.Value = (long)player["nextAdsCrate"];
			NewBuidingIdList = player["newBuildingIds"].ToObject<List<int>>();
			NewStructureIdList = player["newStructureIds"].ToObject<List<int>>();
			IsNewBuilding.Value = NewBuidingIdList.Count > 0;
			IsNewStructure.Value = NewStructureIdList.Count > 0;
			HasPendingBattleReports.Value = (int)player["pendingBattleReports"] > 0;
			MustWatchLanding = (bool)player["mustWatchLanding"];
			IsLevelUpPending = (bool)player["levelUpPending"];
			CurrentLeague = (int)player["league"];
			EnvironmentId = (int)player["environmentId"];
			ShieldEndTime = (int)(long)player["shieldEnd"];
		}
	}
}
