using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Opens the popup offering to test the colony's defenses.
	/// </summary>
	public class ShowTestYourDefensesSmallContentCommand : Command
	{
		[Inject] private PopupManager popupManager;

		protected override void Execute()
		{
			popupManager.Show(Popup.TestYourDefenses);
		}
	}
}
