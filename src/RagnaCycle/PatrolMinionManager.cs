using System.Collections.Generic;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// Sends the minions of each spawning building on patrol around it; they hide while it moves, follow it
	/// when it is dropped and go when it is removed.
	/// </summary>
	public class PatrolMinionManager : MonoBehaviour
	{
		[SerializeField] private PatrolMinion minionPrefab;

		public void SpawnPatrollingMinionsByBuilding(BuildingSlot slot, Transform container)
		{
			var template = slot.BuildingVO.BuildingTemplate;
			if ((template.Type & BuildingType.Spawning) != BuildingType.Spawning)
			{
				return;
			}
			var minions = new List<PatrolMinion>();
			for (int i = 0; i < template.PatrolMinions; i++)
			{
				var minion = Instantiate(minionPrefab, container);
				minion.Patrol(slot.transform.position, template.Size, 360f * i / template.PatrolMinions);
				minions.Add(minion);
			}
			slot.OnMovingSlot = vo => minions.ForEach(m => m.gameObject.SetActive(false));
			slot.OnStopMovingSlot = vo => minions.ForEach(m =>
			{
				m.gameObject.SetActive(true);
				m.Patrol(slot.transform.position, template.Size, m.Angle);
			});
			slot.OnRemoveSlot = vo => minions.ForEach(m => Destroy(m.gameObject));
		}
	}
}
