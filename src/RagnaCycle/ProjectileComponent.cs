using UnityEngine;
using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A projectile flying to its shooter's target; its offensive part hits the target on arrival, then the
	/// projectile goes.
	/// </summary>
	public class ProjectileComponent : ItemComponent, IProjectileComponent
	{
		[SerializeField] private float speed = 10;

		public IMovementComponent MovementComponent { get { return null; } }
		public IOffensiveComponent OffensiveComponent { get { return GetComponent<OffensiveComponent>(); } }
		public IItemComponent Owner { get; private set; }

		public void SetOwner(IItemComponent owner)
		{
			Owner = owner;
		}

		/// <summary>Takes the shooter's target and amounts.</summary>
		public void Launch(OffensiveComponent shooter)
		{
			SetOwner(shooter);
			var offensive = GetComponent<OffensiveComponent>();
			offensive.Target = shooter.Target;
			foreach (var channel in shooter.Channels)
			{
				offensive.SetAmount(channel, shooter.GetAmount(channel));
			}
		}

		private void Update()
		{
			var offensive = GetComponent<OffensiveComponent>();
			if (offensive.Target == null)
			{
				return;
			}
			var target = offensive.Target.gameObject.transform.position;
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			if (transform.position == target)
			{
				offensive.Hit();
				Destroy(gameObject);
			}
		}
	}
}
