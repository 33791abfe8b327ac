using System;
using System.Collections.Generic;
using UnityEngine;
using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// A unit's or building's health: each emission received lowers the amount by the emitter's amount for this
	/// channel, times the multiplier, within the bounds (a negative emission heals); at the minimum the owner is
	/// destroyed. Invincibility blocks the losses.
	/// </summary>
	public class DefensiveComponent : ItemComponent, IDefensiveComponent
	{
		[SerializeField] private int channel;
		[SerializeField] private float amount = 100;
		[SerializeField] private float minimumAmount;
		[SerializeField] private float maximumAmount = 100;
		[SerializeField] private bool invincibility;

		private readonly List<IEmitterComponent> emitters = new List<IEmitterComponent>();

		public event EventHandler<ReceiverComponentEventArgs> OnReceived;
		public event EventHandler OnLimitReached;
		public event EventHandler OnTargetedStatusChanged;
		public event EventHandler<DefensiveComponentEventArgs> OnAttacked;
		public event EventHandler OnDestroyed;

		public int Channel { get { return channel; } set { channel = value; } }
		public float Amount { get { return amount; } set { amount = value; } }
		public float MinimumAmount { get { return minimumAmount; } set { minimumAmount = value; } }
		public float MaximumAmount { get { return maximumAmount; } set { maximumAmount = value; } }
		public float Health { get { return Amount; } set { Amount = value; } }
		public float MaxHealth { get { return MaximumAmount; } set { MaximumAmount = value; } }
		public bool Invincibility { get { return invincibility; } set { invincibility = value; } }

		public bool IsTargeted { get { return emitters.Count > 0; } }
		public bool IsLimitReached { get { return IsMinimumLimitReached || IsMaximumLimitReached; } }
		public bool IsMinimumLimitReached { get { return amount <= minimumAmount; } }
		public bool IsMaximumLimitReached { get { return amount >= maximumAmount; } }
		public IList<IEmitterComponent> Emitters { get { return emitters; } }
		public IList<Transform> ImpactPoints { get; } = new List<Transform>();
		public TagList TagList { get; } = new TagList();

		public void UpdateTargetingState(IEmitterComponent source, bool targeted)
		{
			emitters.Remove(source);
			if (targeted)
			{
				emitters.Add(source);
			}
		}

		public void Receive(IEmitterComponent source)
		{
			Receive(source, 1);
		}

		/// <summary>Nothing happens to a passive or already destroyed receiver.</summary>
		public void Receive(IEmitterComponent source, float multiplier)
		{
			if (!IsActive || IsMinimumLimitReached)
			{
				return;
			}
			var change = -source.GetAmount(channel) * multiplier;
			if (invincibility && change < 0)
			{
				change = 0;
			}
			var before = amount;
			amount = Mathf.Clamp(amount + change, minimumAmount, maximumAmount);
			if (OnReceived != null)
			{
				OnReceived(this, new ReceiverComponentEventArgs(amount - before));
			}
			if (IsMinimumLimitReached)
			{
				Destroy();
			}
		}

		/// <summary>Tells the owner's destruction, then takes the owner out of the fight.</summary>
		public void Destroy()
		{
			if (OnDestroyed != null)
			{
				OnDestroyed(this, EventArgs.Empty);
			}
			gameObject.SetActive(false);
		}
	}
}
