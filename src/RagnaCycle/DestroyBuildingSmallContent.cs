/*
 * Shows a building's localized name in the destruction prompt and remembers the building's slot.
 * Confirm hides the popup and passes that slot to the OnDestroyClick listeners; Cancel only hides
 * the popup.
 */
using System;
using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The small popup asking to confirm a building's destruction.
	/// </summary>
	public class DestroyBuildingSmallContent : MonoBehaviour
	{
		[SerializeField] private RagnaUIText messageLabel;

		[Inject] private PopupManager popupManager;

		private BuildingSlot slot;

		public event Action<BuildingSlot> OnDestroyClick;

		public void Init(BuildingSlot buildingSlot)
		{
			slot = buildingSlot;
			messageLabel.text = buildingSlot.BuildingVO.BuildingTemplate.Name.ToLocalizedString();
		}

		public void Confirm()
		{
			popupManager.Hide(Popup.DestroyBuilding);
			// With no listener, confirming only closes the popup.
			if (OnDestroyClick != null)
			{
				OnDestroyClick(slot);
			}
		}

		public void Cancel()
		{
			popupManager.Hide(Popup.DestroyBuilding);
		}
	}
}
