using System;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// Opens the popup offering to pay the missing resources of a cost with premium.
	/// </summary>
	public class ShowConvertResourcesSmallCommand : Command<ResourcesVO, Action, Action>
	{
		[Inject] private PopupManager popupManager;

		protected override void Execute(ResourcesVO cost, Action onConfirm, Action onCancel)
		{
			popupManager.Show(Popup.ConvertResources).GetComponent<ConvertResourcesSmallContent>().Init(cost, onConfirm, onCancel);
		}
	}
}
