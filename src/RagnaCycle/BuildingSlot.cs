using System;
using DG.Tweening;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// A building on the map: its slot, its building and the callbacks of whoever follows it.
	/// </summary>
	public class BuildingSlot : MonoBehaviour
	{
		public SlotVO SlotVO { get; set; }

		public BuildingVO BuildingVO { get; set; }

		public BuildingAI Building { get; set; }

		public bool IsHighlighted { get; private set; }

		public Action<SlotVO> OnMovingSlot;
		public Action<SlotVO> OnStopMovingSlot;
		public Action<SlotVO> OnRemoveSlot;

		/// <summary>A short bounce of the building, which stays outlined.</summary>
		public void BounceAndOutline()
		{
			IsHighlighted = true;
			Building.transform.localScale = Vector3.one * 1.15f;
			Building.transform.DOScale(1, 0.2f);
		}

		/// <summary>Whether the map point lies on the building's footprint, where the building stands now.</summary>
		public bool Covers(Vector3 point)
		{
			var half = BuildingVO.BuildingTemplate.Size / 2f;
			return Mathf.Abs(point.x - transform.position.x) <= half && Mathf.Abs(point.z - transform.position.z) <= half;
		}

		public void RemoveHighlight()
		{
			IsHighlighted = false;
		}
	}
}
