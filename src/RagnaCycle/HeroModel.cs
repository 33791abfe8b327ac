using System.Linq;
using Newtonsoft.Json.Linq;
using UniRx;

namespace RagnaCycle
{
	/// <summary>
	/// The player's heroes, filled from the server's login answer.
	/// </summary>
	public class HeroModel
	{
		/// <summary>A hero the player has not looked at yet.</summary>
		public ReactiveProperty<bool> hasNewHero { get; private set; } = new ReactiveProperty<bool>();

		public void Fill(JToken heroes)
		{
			hasNewHero.Value = heroes.Any(hero => (bool)hero["isNew"]);
		}
	}
}
