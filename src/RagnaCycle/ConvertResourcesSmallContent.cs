using System;
using System.Linq;
using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The small popup offering to pay the missing resources with premium: its confirm and its cancel each
	/// call their callback.
	/// </summary>
	public class ConvertResourcesSmallContent : MonoBehaviour
	{
		[SerializeField] private RagnaUIText missingLabel;

		[Inject] private PopupManager popupManager;
		[Inject] private ResourcesModel<ResourcesVO> resourcesModel;

		private Action onConfirm;
		private Action onCancel;

		public void Init(ResourcesVO cost, Action confirm, Action cancel)
		{
			onConfirm = confirm;
			onCancel = cancel;
			var missing = cost.Resources.Select((amount, i) => Math.Max(0, amount - resourcesModel.Resources.Value.Resources[i]));
			missingLabel.text = "missing " + string.Join("/", missing);
		}

		public void Confirm()
		{
			popupManager.Hide(Popup.ConvertResources);
			onConfirm();
		}

		public void Cancel()
		{
			popupManager.Hide(Popup.ConvertResources);
			onCancel();
		}
	}
}
