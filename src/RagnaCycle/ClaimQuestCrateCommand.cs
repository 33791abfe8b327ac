using System.Collections.Generic;
using System.Linq;
using GameServer;
using Newtonsoft.Json.Linq;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Buys the quests' crate: the server takes its cost and answers with the crates it holds, their rewards
	/// and the player's new heroes and balances; the models follow the answer, then the crates open, on the
	/// crate controller shown.
	/// </summary>
	public class ClaimQuestCrateCommand : Command
	{
		[Inject] private Server server;
		[Inject] private QuestModel questModel;
		[Inject] private HeroModel heroModel;
		[Inject] private GameDataModel gameDataModel;
		[Inject] private ResourcesModel<ResourcesVO> resourcesModel;
		[Inject] private PopupManager popupManager;
		[Inject] private OpenCrateController openCrateController;

		protected override void Execute()
		{
			var crate = questModel.GetQuestCrateReward();
			server.Request("ClaimQuestCrate", new JObject { ["CrateId"] = crate.Id }, answer =>
			{
				if (!(bool)answer["success"])
				{
					return;
				}
				resourcesModel.SetResources(new ResourcesVO(answer["resourcesAfterCost"].ToObject<int[]>()), ResourcesReason.QuestCrate, crate.Id,
					(bool)answer["firstHCSpent"]);
				resourcesModel.SetResources(new ResourcesVO(answer["resources"].ToObject<int[]>()), ResourcesReason.CrateReward, crate.Id);
				heroModel.Fill(answer["heroes"]);
				var crates = answer["crates"].Select(opened => new CrateOpeningVO
				{
					Crate = gameDataModel.CrateModel.Get((int)opened["crateId"]),
					Rewards = opened["rewards"].ToObject<List<CrateRewardVO>>()
				});
				var content = popupManager.Show(Popup.Special).GetComponent<OpenCrateFullscreenContent>();
				openCrateController.gameObject.SetActive(true);
				content.Init(new Queue<CrateOpeningVO>(crates));
			});
		}
	}
}
