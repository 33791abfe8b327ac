using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Opens the building's information panel.
	/// </summary>
	public class ShowColonyBuildingInfoPanelContentCommand : Command<BuildingVO>
	{
		[Inject] private PopupManager popupManager;

		protected override void Execute(BuildingVO building)
		{
			popupManager.Show(Popup.BuildingInfo);
		}
	}
}
