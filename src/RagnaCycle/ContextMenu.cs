/*
 * Shows one of two menus over a map building and sends its button presses to whichever callbacks
 * are set. Each Show method first stores the slot the buttons act on. A click fires the shared
 * click signal, hides both menus, then calls its callback, and all of this happens only while a
 * slot is stored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The menu over a selected building (info, hero, destroy) or over a building being placed (confirm,
	/// cancel); each button calls its callback with the menu's slot.
	/// </summary>
	public class ContextMenu : MonoBehaviour
	{
		[SerializeField] private GameObject buildingMenu;
		[SerializeField] private GameObject destroyButton;
		[SerializeField] private GameObject constructionMenu;
		[SerializeField] private Button confirmButton;

		[Inject] private UISignal.ContextMenuOnClickSignal contextMenuOnClickSignal;

		private BuildingSlot slot;

		public Action<BuildingVO> OnInfoClick;
		public Action<BuildingSlot> OnHeroClick;
		public Action<BuildingSlot> OnDestroyClick;
		public Action<BuildingSlot> OnCancelledConstructionClick;
		public Action<BuildingSlot> OnValidatedConstructionClick;

		public void Init(TabName tab)
		{
			HideMenu();
		}

		/// <summary>The main building cannot be destroyed, so its menu has no destroy button.</summary>
		public void ShowBuildingContextMenu(BuildingSlot buildingSlot)
		{
			slot = buildingSlot;
			constructionMenu.SetActive(false);
			buildingMenu.SetActive(true);
			destroyButton.SetActive(buildingSlot.BuildingVO.Type != BuildingType.MainBuilding);
		}

		public void ShowConstructionConfirmation(BuildingSlot buildingSlot)
		{
			slot = buildingSlot;
			buildingMenu.SetActive(false);
			constructionMenu.SetActive(true);
			// Each new placement starts with confirm enabled; SetConfirmButtonOnConstruction can
			// disable it afterwards.
			confirmButton.interactable = true;
		}

		public void SetConfirmButtonOnConstruction(bool interactable)
		{
			confirmButton.interactable = interactable;
		}

		public void HideMenu()
		{
			buildingMenu.SetActive(false);
			constructionMenu.SetActive(false);
		}

		/// <summary>
		/// Once the slot is cleared, clicks do nothing until a Show method stores a slot again.
		/// </summary>
		public void RemoveConfirmationsReference()
		{
			slot = null;
			HideMenu();
		}

		public void InfoClick() { Click(() => OnInfoClick?.Invoke(slot.BuildingVO)); }

		public void HeroClick() { Click(() => OnHeroClick?.Invoke(slot)); }

		public void DestroyClick() { Click(() => OnDestroyClick?.Invoke(slot)); }

		public void CancelClick() { Click(() => OnCancelledConstructionClick?.Invoke(slot)); }

		public void ConfirmClick()
		{
			// A call made while confirm is disabled cannot validate the placement.
			if (confirmButton.interactable)
			{
				Click(() => OnValidatedConstructionClick?.Invoke(slot));
			}
		}

		private void Click(Action callback)
		{
			// The slot is null if no menu was opened or after RemoveConfirmationsReference; the
			// signal and the callback are both skipped then.
			if (slot != null)
			{
				contextMenuOnClickSignal.Fire();
				HideMenu();
				// The menus hide before the callback runs, so a callback can show a menu again and
				// keep it open.
				callback();
			}
		}
	}
}
