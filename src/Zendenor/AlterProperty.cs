using System;

namespace Zendenor
{
	/// <summary>
	/// Alter property enum.
	/// </summary>
	public enum AlterProperty
	{
        /// <summary>
        /// No need to alter any property, only enable a boolean flag.
        /// </summary>
		NoProperty,

        /// <summary>
        /// Alter a property of a custom component. You must define the component with an arbitrary id 
        /// given as an integer.
        /// </summary>
		Custom, 

        /// <summary>
        /// Alter the channel property of an emitter / receiver component. Only an integer id is needed.
        /// </summary>
		Channels,

        /// <summary>
        /// Alter the offensive power of an attacker.
        /// </summary>
		Damage,

        /// <summary>
        /// Alter the attack rate of an attacker.
        /// </summary>
		AttackRate, 

        /// <summary>
        /// Alter the emitter delay.
        /// </summary>
		Delay,

        /// <summary>
        /// Alter the AOE multiplier of an offensive component.
        /// </summary>
		AOEMultiplier,

        /// <summary>
        /// Alter current amount of an emitter / receiver component.
        /// </summary>
		Amount, 

        /// <summary>
        /// Alter minimum amount of an, emitter / receiver component.
        /// </summary>
		MinimumAmount,

        /// <summary>
        /// Alter maximum amount of an, emitter / receiver component.
        /// </summary>
		MaximumAmount,

        /// <summary>
        /// Alter a skill component cooldown.
        /// </summary>
		SkillCooldown,

        /// <summary>
        /// Alter a skill component range.
        /// </summary>
		Range,

        /// <summary>
        /// Alter the movement speed of a movement component.
        /// </summary>
		MovementSpeed
	}
}
