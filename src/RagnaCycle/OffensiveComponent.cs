/*
 * Timing rests on one timer. Emit sets it to Delay, and Update counts it down each frame, emitting
 * at zero and then adding Rate, so any overshoot carries into the next interval. Update does
 * nothing while stopped, inactive or without a target, and it stops once the target reports its
 * minimum limit reached. An emission either hits at once or, with a projectile prefab, hands this
 * component to the projectile through Launch. Amounts are stored by channel index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zendenor;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// A unit's attack: once emitting (from the start when Auto), it hits its target after Delay, then every Rate
	/// seconds while Auto, with its amount for each channel; with a projectile prefab, each emission launches a
	/// projectile, made by its instancier (through the container by default), that hits on arrival. It stops once
	/// the target is destroyed.
	/// </summary>
	public class OffensiveComponent : ItemComponent, IOffensiveComponent
	{
		[SerializeField] private List<float> amounts = new List<float> { 10 };
		[SerializeField] private bool auto = true;
		[SerializeField] private float rate = 1;
		[SerializeField] private float delay;
		[SerializeField] private GameObject projectilePrefab;

		[Inject] private DiContainer container;

		private float timer;

		public event EventHandler OnEmitterStarted;
		public event EventHandler OnEmissionStarted;
		public event EventHandler OnEmission;
		public event EventHandler<OnEmissionReceivedEventArgs> OnEmissionReceived;
		public event EventHandler OnEmissionEnded;
		public event EventHandler OnEmissionCancelled;
		public event EventHandler OnEmitterStopped;
		public event EventHandler OnEmissionRateChanged;
		public event EventHandler OnProjectilesCountChanged;
		public event EventHandler OnNotEnoughProjectiles;

		public IReceiverComponent Target { get; set; }
		public bool Auto { get { return auto; } set { auto = value; } }
		public float Rate { get { return rate; } set { rate = value; } }
		public float Delay { get { return delay; } set { delay = value; } }
		public bool IsPlaying { get; private set; }
		public GameObject ProjectilePrefab { get { return projectilePrefab; } set { projectilePrefab = value; } }
		public Transform ProjectileAnchor { get; set; }
		/// <summary>
		/// Builds a new list of 0..Count-1 on every read; with the default single amount it is [0].
		/// </summary>
		public IList<int> Channels { get { var channels = new List<int>(); for (int i = 0; i < amounts.Count; i++) channels.Add(i); return channels; } }
		public TagFilter TagFilter { get; } = new TagFilter();
		public bool AOE { get; set; }
		public IAOEEmitterComponent AOEEmitter { get; set; }
		public float AOEMultiplier { get; set; }
		public int ProjectilesCount { get; set; }
		public int NumberOfProjectilesByEmission { get; set; }
		public bool AutoManagedProjectile { get; set; }
		public IGameObjectInstancier<GameObject> Instancier { get; set; }

		public float GetAmount(int channel)
		{
			// A channel past the list reads as 0, for example GetAmount(2) on [10].
			return channel < amounts.Count ? amounts[channel] : 0;
		}

		public void SetAmount(int channel, float amount)
		{
			// Pads the list with zeros up to the channel, so SetAmount(3, 5) on [10] gives [10, 0,
			// 0, 5].
			while (amounts.Count <= channel)
			{
				amounts.Add(0);
			}
			amounts[channel] = amount;
		}

		private void Start()
		{
			if (auto)
			{
				Emit();
			}
		}

		public void Emit()
		{
			IsPlaying = true;
			// Calling Emit again restarts the countdown from Delay.
			timer = delay;
		}

		public void Stop()
		{
			IsPlaying = false;
		}

		private void Update()
		{
			if (!IsPlaying || !IsActive || Target == null)
			{
				return;
			}
			if (Target.IsMinimumLimitReached)
			{
				Stop();
				return;
			}
			timer -= Time.deltaTime;
			if (timer <= 0)
			{
				EmitOnce();
				IsPlaying = auto;
				// With Rate 1, a frame that leaves the timer at -0.2 sets it to 0.8, which keeps
				// the cadence. At most one emission runs per frame, even if several intervals have
				// passed.
				timer += rate;
			}
		}

		private void EmitOnce()
		{
			if (OnEmission != null)
			{
				OnEmission(this, EventArgs.Empty);
			}
			if (projectilePrefab != null)
			{
				var anchor = ProjectileAnchor != null ? ProjectileAnchor : transform;
				if (Instancier == null)
				{
					// The instancier is created on the first projectile and then reused; one
					// assigned from outside is kept.
					Instancier = new GameObjectInstancier(container, projectilePrefab);
				}
				Instancier.Instantiate(anchor.position, Quaternion.identity).GetComponent<ProjectileComponent>().Launch(this);
			}
			else
			{
				Hit();
			}
		}

		/// <summary>The emission reaches the target.</summary>
		public void Hit()
		{
			Target.Receive(this);
			if (OnEmissionReceived != null)
			{
				OnEmissionReceived(this, new OnEmissionReceivedEventArgs());
			}
		}

		public Transform FindNearestImpactPoint(Vector3 fromPosition)
		{
			return Target == null ? null : Target.gameObject.transform;
		}

		public void AddAlter(IAlter alter)
		{
		}

		public void RemoveAlter(IAlter alter)
		{
		}

		public void RemoveAllAlters()
		{
		}

		public void RemoveAllAlters(AlterProperty alterProperty, int idProperty = -1)
		{
		}

		public float ComputeAlters(AlterProperty alterProperty, float baseValue)
		{
			return baseValue;
		}
	}
}
