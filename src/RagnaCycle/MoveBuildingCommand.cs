using GameServer;
using Newtonsoft.Json.Linq;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Moves a building: the server's slot goes into the map model.
	/// </summary>
	public class MoveBuildingCommand : Command<MoveBuildingRequestVO>
	{
		[Inject] private Server server;
		[Inject] private MapModel mapModel;

		protected override void Execute(MoveBuildingRequestVO request)
		{
			server.Request("MoveBuilding", JObject.FromObject(request), answer =>
			{
				if ((bool)answer["success"])
				{
					mapModel.CreateOrUpdateSlot(answer["slot"].ToObject<SlotVO>());
				}
			});
		}
	}
}
