/*
 * Keeps the minion on a circle around a centre, with a radius of half the building size plus one
 * (2.5 for size 3). Patrol sets the circle and places the minion at once, and Update advances
 * Angle, kept below 360.
 */
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// A minion walking in circles around its building.
	/// </summary>
	public class PatrolMinion : MonoBehaviour
	{
		[SerializeField] private float degreesPerSecond = 30;

		private Vector3 center;
		private float radius;

		public float Angle { get; private set; }

		public void Patrol(Vector3 buildingCenter, int buildingSize, float angle)
		{
			center = buildingCenter;
			radius = buildingSize / 2f + 1;
			Angle = angle;
			Update();
		}

		private void Update()
		{
			Angle = (Angle + degreesPerSecond * Time.deltaTime) % 360;
			var radians = Angle * Mathf.Deg2Rad;
			transform.position = center + new Vector3(Mathf.Cos(radians), 0, Mathf.Sin(radians)) * radius;
		}
	}
}
