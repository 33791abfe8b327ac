using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// A tab of the HUD's tab strip: its click selects the tab, unless tab switching is locked.
	/// </summary>
	public class TabButton : MonoBehaviour
	{
		[SerializeField] private TabName tab;

		[Inject] private GameHudMediator gameHudMediator;
		[Inject] private GameManager gameManager;
		[Inject] private UISignal.SelectTabSignal selectTabSignal;

		public void OnClick()
		{
			if (!gameHudMediator.IsTabSwitchLocked)
			{
				gameManager.LastActiveTab = tab;
				selectTabSignal.Fire(tab);
			}
		}
	}
}
