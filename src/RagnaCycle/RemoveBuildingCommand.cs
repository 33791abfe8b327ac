using System.Linq;
using GameServer;
using Newtonsoft.Json.Linq;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Removes a building: once the server agrees, from the map model and from the map.
	/// </summary>
	public class RemoveBuildingCommand : Command<RemoveBuildingRequestVO>
	{
		[Inject] private Server server;
		[Inject] private MapModel mapModel;
		[Inject] private MapView mapView;

		protected override void Execute(RemoveBuildingRequestVO request)
		{
			server.Request("RemoveBuilding", JObject.FromObject(request), answer =>
			{
				if ((bool)answer["success"])
				{
					mapModel.RemoveSlot(request.SlotId);
					var slot = mapView.GetSlots().FirstOrDefault(s => s.SlotVO.Id == request.SlotId);
					if (slot != null)
					{
						mapView.RemoveSlot(slot);
					}
				}
			});
		}
	}
}
