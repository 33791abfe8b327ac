using Newtonsoft.Json.Linq;
using UniRx;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The player's quests, filled from the server's login answer.
	/// </summary>
	public class QuestModel
	{
		[Inject] private GameDataModel gameDataModel;

		private int questCrateId;

		public ReactiveProperty<bool> IsQuestToClaim { get; private set; } = new ReactiveProperty<bool>();

		/// <summary>The crate that the quests reward, which can also be bought.</summary>
		public CrateVO GetQuestCrateReward()
		{
			return gameDataModel.CrateModel.Get(questCrateId);
		}

		public void Fill(JToken quests)
		{
			questCrateId = (int)quests["crateId"];
			IsQuestToClaim.Value = (bool)quests["toClaim"];
		}
	}
}
