/*
 * Start sends a Login request with an empty body and gives OnLogin to the server as its callback,
 * so all the work waits for the server's answer. OnLogin takes the answer's player object apart,
 * hands each part to its model, and reads the tutorial step and both resource arrays directly.
 */
using GameServer;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zendenor;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The Loading scene: logs in, fills the models from the server's answer, identifies the user to
	/// analytics, announces the initialized player, then loads Main.
	/// </summary>
	public class LoadingController : MonoBehaviour
	{
		[Inject] private Server server;
		[Inject] private PlayerModel playerModel;
		[Inject] private ServerModel serverModel;
		[Inject] private ResourcesModel<ResourcesVO> resourcesModel;
		[Inject] private HeroModel heroModel;
		[Inject] private QuestModel questModel;
		[Inject] private MapModel mapModel;
		[Inject] private TutorialManager tutorialManager;
		[Inject] private IAnalyticsManager analyticsManager;
		[Inject] private ModelSignal.PlayerModelInitializedSignal playerModelInitializedSignal;

		private void Start()
		{
			server.Request("Login", new JObject(), OnLogin);
		}

		private void OnLogin(JObject login)
		{
			// The answer must carry a boolean success. On false, only the error is logged: no
			// model is filled, no signal fires, and the scene stays on Loading.
			if (!(bool)login["success"])
			{
				Debug.LogError("Login failed: " + login["error"]);
				return;
			}

			// The whole answer goes to the server model, while the heroes, quests and map subtrees
			// of player feed their own models.
			JToken player = login["player"];
			serverModel.Fill(login);
			playerModel.Fill(player);
			heroModel.Fill(player["heroes"]);
			questModel.Fill(player["quests"]);
			mapModel.Fill(player["map"]);
			tutorialManager.Step = (int)player["tutorialStep"];
			resourcesModel.MaxResources = new ResourcesVO(player["maxResources"].ToObject<int[]>());
			resourcesModel.SetResources(new ResourcesVO(player["resources"].ToObject<int[]>()), ResourcesReason.UserInitialization);
			Debug.Log("Logged in as " + playerModel.Name + " (" + playerModel.UserId + "), level " + playerModel.Level.Value);

			analyticsManager.IdentifyUser(playerModel.UserId);
			playerModelInitializedSignal.Fire();
			SceneManager.LoadScene("Main");
		}
	}
}
