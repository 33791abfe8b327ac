using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Opens the screen announcing a newly unlocked hero.
	/// </summary>
	public class ShowHeroUnlockedFullscreenCommand : Command<HeroVO>
	{
		[Inject] private PopupManager popupManager;

		protected override void Execute(HeroVO hero)
		{
			popupManager.Show(Popup.HeroUnlocked).GetComponentInChildren<RagnaUIText>(true).text = hero.Name.ToLocalizedString();
		}
	}
}
