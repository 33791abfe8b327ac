using Zenject;

namespace RagnaCycle.ModelSignal
{
	/// <summary>
	/// Balances changed: the change per currency, why, the id of what caused it, and whether it is the
	/// player's first premium spend.
	/// </summary>
	public class ResourcesModelResourcesUpdatedSignal : Signal<ResourcesVO, ResourcesReason, int, bool, ResourcesModelResourcesUpdatedSignal> { }

	/// <summary>
	/// The models were filled from the server's login answer.
	/// </summary>
	public class PlayerModelInitializedSignal : Signal<PlayerModelInitializedSignal> { }
}

namespace RagnaCycle.ModelSignal
{
	/// <summary>A slot was added to the map model.</summary>
	public class MapModelSlotCreateSlotSignal : Signal<SlotVO, MapModelSlotCreateSlotSignal> { }
}

namespace RagnaCycle.ModelSignal
{
	/// <summary>The server model is filled.</summary>
	public class ServerModelReadySignal : Signal<ServerModelReadySignal> { }
}

namespace RagnaCycle.ModelSignal
{
	/// <summary>The mothership (the player's level) changed.</summary>
	public class MothershipChangedSignal : Signal<MothershipChangedSignal> { }
}
