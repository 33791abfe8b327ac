using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Opens the panel assigning a hero to the building.
	/// </summary>
	public class ShowAssignHeroPanelCommand : Command<BuildingSlot>
	{
		[Inject] private PopupManager popupManager;

		protected override void Execute(BuildingSlot slot)
		{
			popupManager.Show(Popup.AssignHero);
		}
	}
}
