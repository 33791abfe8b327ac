using GameServer;
using Newtonsoft.Json.Linq;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Renames the player on the server, then in the player model.
	/// </summary>
	public class SetUserNameServiceCommand : Command<SetUserNameRequestVO>
	{
		[Inject] private Server server;
		[Inject] private PlayerModel playerModel;

		protected override void Execute(SetUserNameRequestVO request)
		{
			server.Request("SetUserName", JObject.FromObject(request), answer =>
			{
				if ((bool)answer["success"])
				{
					playerModel.Name = (string)answer["name"];
				}
			});
		}
	}
}
