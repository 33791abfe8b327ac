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

		public string Name { get; private set; }

		public ReactiveProperty<int> Level { get; private set; } = new ReactiveProperty<int>();

		public void Fill(JToken player)
		{
			UserId = (string)player["userId"];
			Name = (string)player["name"];
			Level.Value = (int)player["level"];
		}
	}
}
