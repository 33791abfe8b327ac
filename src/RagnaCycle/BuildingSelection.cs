using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The marker under the building being placed; the building's own shader shows where it can be dropped.
	/// </summary>
	public class BuildingSelection : MonoBehaviour
	{
		private BuildingSlot target;

		public void SetTarget(BuildingSlot slot)
		{
			target = slot;
			gameObject.SetActive(true);
			LateUpdate();
		}

		public void Hide()
		{
			target = null;
			gameObject.SetActive(false);
		}

		public void SetColor(bool isBuildable)
		{
		}

		private void LateUpdate()
		{
			if (target != null)
			{
				transform.position = target.transform.position;
			}
		}
	}
}
