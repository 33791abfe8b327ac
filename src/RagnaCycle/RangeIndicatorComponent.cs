using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The circle showing how far a selected defense reaches.
	/// </summary>
	public class RangeIndicatorComponent : MonoBehaviour
	{
		public void SetTargetAndRange(BuildingSlot slot)
		{
			var range = slot.BuildingVO.BuildingTemplate.Range;
			gameObject.SetActive(range > 0);
			transform.position = slot.transform.position;
			transform.localScale = Vector3.one * range * 2;
		}

		public void TurnOff()
		{
			gameObject.SetActive(false);
		}
	}
}
