namespace Zendenor
{
	/// <summary>
	/// Projectile component interface.
	/// </summary>
	public interface IProjectileComponent : IItemComponent, IOwnableComponent
	{
		/// <summary>
		/// Gets the movement component.
		/// </summary>
		/// <value>The movement component.</value>
		IMovementComponent MovementComponent { get; }

		/// <summary>
		/// Gets the offensive component.
		/// </summary>
		/// <value>The offensive component.</value>
		IOffensiveComponent OffensiveComponent { get; }
	}
}
