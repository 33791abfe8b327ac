using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The marker under the building being placed: green where it can be dropped, red elsewhere.
	/// </summary>
	public class BuildingSelection : MonoBehaviour
	{
		private BuildingSlot target;

		public bool IsBuildable { get; private set; } = true;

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
			IsBuildable = isBuildable;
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
