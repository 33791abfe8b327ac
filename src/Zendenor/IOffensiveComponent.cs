using System;
using UnityEngine;

namespace Zendenor
{
	/// <summary>
	/// Offensive component interface. An offensive component is an emitting component (<c>IEmitterComponent</c>).
	/// </summary>
	public interface IOffensiveComponent : IEmitterComponent, IItemComponent, IAlterableComponent, ITagFilterComponent
	{
		/// <summary>
		/// Occurs when the projectiles count changed.
		/// </summary>
		event EventHandler OnProjectilesCountChanged;

		/// <summary>
		/// Occurs when there are not enough projectiles.
		/// </summary>
		event EventHandler OnNotEnoughProjectiles;

		/// <summary>
		/// Gets or sets a value indicating whether this component emits an area of effect.
		/// </summary>
		/// <value><c>true</c> if AOE; otherwise, <c>false</c>.</value>
		bool AOE { get; set; }

		/// <summary>
		/// Gets or sets the AOE emitter.
		/// </summary>
		/// <value>The AOE emitter.</value>
		IAOEEmitterComponent AOEEmitter { get; set; }

		/// <summary>
		/// Gets or sets the AOE multiplier.
		/// </summary>
		/// <value>The AOE multiplier.</value>
		float AOEMultiplier { get; set; }

		/// <summary>
		/// Gets or sets the projectile prefab.
		/// </summary>
		/// <value>The projectile prefab.</value>
		GameObject ProjectilePrefab { get; set; }

		/// <summary>
		/// Gets or sets the projectiles count.
		/// </summary>
		/// <value>The projectiles count.</value>
		int ProjectilesCount { get; set; }

		/// <summary>
		/// Gets or sets the number of projectiles by emission.
		/// </summary>
		/// <value>The number of projectiles by emission.</value>
		int NumberOfProjectilesByEmission { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether projectiles are auto managed.
		/// </summary>
		/// <value><c>true</c> if auto managed; otherwise, <c>false</c>.</value>
		bool AutoManagedProjectile { get; set; }

		/// <summary>
		/// Gets or sets the projectile anchor.
		/// </summary>
		/// <value>The projectile anchor.</value>
		Transform ProjectileAnchor { get; set; }

		/// <summary>
		/// Gets or sets the instancier.
		/// </summary>
		/// <value>The instancier.</value>
		IGameObjectInstancier<GameObject> Instancier { get; set; }

		/// <summary>
		/// Finds the nearest impact point from a given position.
		/// </summary>
		/// <returns>The nearest impact point.</returns>
		/// <param name="fromPosition">From position.</param>
		Transform FindNearestImpactPoint(Vector3 fromPosition);
	}
}
