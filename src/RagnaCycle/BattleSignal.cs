using Zenject;

namespace RagnaCycle.BattleSignal
{
	/// <summary>The heroes become invincible, or not.</summary>
	public class UpdateHeroInvincibilitySignal : Signal<bool, UpdateHeroInvincibilitySignal> { }

	/// <summary>The attacking minions become invincible, or not.</summary>
	public class UpdateOffensiveMinionInvincibilitySignal : Signal<bool, UpdateOffensiveMinionInvincibilitySignal> { }

	/// <summary>The defending minions become invincible, or not.</summary>
	public class UpdateDefensiveMinionInvincibilitySignal : Signal<bool, UpdateDefensiveMinionInvincibilitySignal> { }

	/// <summary>The buildings become invincible, or not.</summary>
	public class UpdateBuildingInvincibilitySignal : Signal<bool, UpdateBuildingInvincibilitySignal> { }

	/// <summary>Seconds to add to the running battle's timer.</summary>
	public class UpdateTimerSignal : Signal<int, UpdateTimerSignal> { }
}
