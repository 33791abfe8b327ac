/*
 * A unit skill with a cooldown. Apply succeeds only when the component is active and the previous
 * cooldown has run out; it then restarts the cooldown and raises OnSkillActivated. Update counts
 * the cooldown down in scaled time and raises OnSkillCooldownElapsed when it reaches zero.
 */
using System;
using UnityEngine;
using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A unit's skill: applied, it is refused until its cooldown has run.
	/// </summary>
	public class SkillComponent : ItemComponent, ISkillComponent
	{
		[SerializeField] private float cooldown = 5;

		public event EventHandler OnSkillActivated;
		public event EventHandler OnSkillDeactivated;
		public event EventHandler OnSkillCooldownElapsed;

		public float Cooldown { get { return cooldown; } set { cooldown = value; } }
		public float Duration { get; set; }
		public float RemainingTime { get; private set; }
		/// <summary>
		/// Goes from 0 right after Apply to 1 when ready. For example, a cooldown of 5 with 2 s
		/// left gives 0.6, and a zero cooldown always counts as ready.
		/// </summary>
		public float SkillReadiness { get { return cooldown > 0 ? 1 - RemainingTime / cooldown : 1; } }
		public GameObject SkillPrefab { get; set; }
		public Transform SkillAnchor { get; set; }
		public IGameObjectInstancier<GameObject> Instancier { get; set; }

		public bool Apply()
		{
			if (!IsActive || RemainingTime > 0)
			{
				return false;
			}
			RemainingTime = cooldown;
			if (OnSkillActivated != null)
			{
				OnSkillActivated(this, EventArgs.Empty);
			}
			return true;
		}

		private void Update()
		{
			if (RemainingTime > 0)
			{
				RemainingTime = Mathf.Max(0, RemainingTime - Time.deltaTime);
				if (RemainingTime == 0 && OnSkillCooldownElapsed != null)
				{
					OnSkillCooldownElapsed(this, EventArgs.Empty);
				}
			}
		}
	}
}
