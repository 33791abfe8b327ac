using GameServer;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Sends a cheat to the server and tells whether the server applied it.
	/// </summary>
	public class CheatServiceCommand : Command<CheatServiceRequestVO>
	{
		[Inject] private Server server;

		protected override void Execute(CheatServiceRequestVO request)
		{
			server.Request("Cheat", JObject.FromObject(request), answer =>
				Debug.Log("Cheat " + (CheatEnums)request.Cheat + ((bool)answer["success"] ? " applied" : " refused: " + answer["error"])));
		}
	}
}
