using Zenject;

namespace RagnaCycle.UISignal
{
	/// <summary>Opens the shop.</summary>
	public class ShowShopSignal : Signal<bool, ShowShopSignal> { }

	/// <summary>The quests changed.</summary>
	public class QuestsChangedSignal : Signal<QuestsChangedSignal> { }

	/// <summary>The tab badges must be checked again.</summary>
	public class UpdateNotification : Signal<UpdateNotification> { }

	/// <summary>A tab of the main screen was selected.</summary>
	public class SelectTabSignal : Signal<Ref<TabName>, SelectTabSignal> { }

	/// <summary>Shows or hides the HUD.</summary>
	public class SetHUDEnabledSignal : Signal<Ref<bool>, SetHUDEnabledSignal> { }
}

namespace RagnaCycle.UISignal
{
	/// <summary>Blocks or frees the player's input on the screen.</summary>
	public class BlockScreenSignal : Signal<bool, BlockScreenSignal> { }

	/// <summary>A button of the context menu was clicked.</summary>
	public class ContextMenuOnClickSignal : Signal<ContextMenuOnClickSignal> { }
}

namespace RagnaCycle.UISignal
{
	/// <summary>Shows the player's new standing in the leaderboard.</summary>
	public class ShowNewStandingSignal : Signal<ShowNewStandingSignal> { }
}

namespace RagnaCycle.UISignal
{
	/// <summary>Hides a popup.</summary>
	public class HidePopupSignal : Signal<Popup, HidePopupSignal> { }

	/// <summary>The crates' rewards screen closed.</summary>
	public class OnCreateRewardClose : Signal<OnCreateRewardClose> { }
}
