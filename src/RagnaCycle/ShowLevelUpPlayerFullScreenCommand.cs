using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Opens the screen announcing the player's new level.
	/// </summary>
	public class ShowLevelUpPlayerFullScreenCommand : Command
	{
		[Inject] private PopupManager popupManager;

		protected override void Execute()
		{
			popupManager.Show(Popup.LevelUp);
		}
	}
}
