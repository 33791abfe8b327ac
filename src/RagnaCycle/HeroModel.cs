using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UniRx;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The player's heroes, filled from the server's answers.
	/// </summary>
	public class HeroModel
	{
		[Inject] private GameDataModel gameDataModel;

		private readonly List<UserHeroVO> heroes = new List<UserHeroVO>();

		/// <summary>A hero the player has not looked at yet.</summary>
		public ReactiveProperty<bool> hasNewHero { get; private set; } = new ReactiveProperty<bool>();

		public UserHeroVO GetUserHeroVO(int heroId)
		{
			return heroes.Find(hero => hero.HeroVO.Id == heroId);
		}

		/// <summary>A hero unlocked by the server's last answer; null when there is none.</summary>
		public HeroVO CheckHasJustUnlockedHeroes()
		{
			var hero = heroes.Find(h => h.IsJustUnlocked);
			return hero == null ? null : hero.HeroVO;
		}

		/// <summary>Adds or updates the heroes of the answer.</summary>
		public void Fill(JToken answerHeroes)
		{
			foreach (var hero in answerHeroes)
			{
				var vo = GetUserHeroVO((int)hero["id"]);
				if (vo == null)
				{
					vo = new UserHeroVO { HeroVO = gameDataModel.HeroDataModel.Get((int)hero["id"]) };
					heroes.Add(vo);
				}
				vo.Level = (int)hero["level"];
				vo.Tokens = (int)hero["tokens"];
				vo.IsNew = (bool)hero["isNew"];
				vo.IsJustUnlocked = (bool?)hero["isJustUnlocked"] ?? false;
			}
			hasNewHero.Value = heroes.Any(hero => hero.IsNew);
		}
	}
}
