using GameServer;
using Newtonsoft.Json.Linq;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Buys a building: the server's new slot goes into the map model, its new balances into the resources
	/// model.
	/// </summary>
	public class AddBuildingCommand : Command<AddBuildingRequestVO>
	{
		[Inject] private Server server;
		[Inject] private MapModel mapModel;
		[Inject] private ResourcesModel<ResourcesVO> resourcesModel;

		protected override void Execute(AddBuildingRequestVO request)
		{
			server.Request("AddBuilding", JObject.FromObject(request), answer =>
			{
				if ((bool)answer["success"])
				{
					mapModel.CreateOrUpdateSlot(answer["slot"].ToObject<SlotVO>());
					resourcesModel.SetResources(new ResourcesVO(answer["resources"].ToObject<int[]>()), ResourcesReason.BuildingConstruction,
						request.BuildingId, (bool)answer["firstHCSpent"]);
				}
			});
		}
	}
}
