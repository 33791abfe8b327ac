/*
 * Shows the building list popup and initialises its BuildingListContent, which the popup's own
 * object has to carry.
 */
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Opens the construction screen.
	/// </summary>
	public class ShowBuildingListPopupCommand : Command
	{
		[Inject] private PopupManager popupManager;

		protected override void Execute()
		{
			popupManager.Show(Popup.BuildingList).GetComponent<BuildingListContent>().Init();
		}
	}
}
