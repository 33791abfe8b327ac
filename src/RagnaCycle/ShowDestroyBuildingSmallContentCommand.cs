using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Opens the popup confirming the building's destruction.
	/// </summary>
	public class ShowDestroyBuildingSmallContentCommand : Command<BuildingSlot>
	{
		[Inject] private PopupManager popupManager;

		protected override void Execute(BuildingSlot slot)
		{
			popupManager.Show(Popup.DestroyBuilding).GetComponent<DestroyBuildingSmallContent>().Init(slot);
		}
	}
}
