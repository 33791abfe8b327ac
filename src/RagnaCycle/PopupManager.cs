using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The popups of the scene: each is a child named after its Popup, shown over the screen.
	/// </summary>
	public class PopupManager : MonoBehaviour
	{
		[Inject]
		private void Init(UISignal.HidePopupSignal hidePopupSignal)
		{
			hidePopupSignal += Hide;
		}

		public GameObject Show(Popup popup)
		{
			var root = transform.Find(popup.ToString()).gameObject;
			root.SetActive(true);
			return root;
		}

		public void Hide(Popup popup)
		{
			transform.Find(popup.ToString()).gameObject.SetActive(false);
		}
	}
}
