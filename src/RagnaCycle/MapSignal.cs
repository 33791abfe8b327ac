using Zenject;

namespace RagnaCycle.MapSignal
{
	/// <summary>The tombstones left on the map changed.</summary>
	public class TombestoneUpdateSignal : Signal<TombestoneUpdateSignal> { }
}

namespace RagnaCycle.MapSignal
{
	/// <summary>The map's slots are built.</summary>
	public class MapReadySignal : Signal<MapReadySignal> { }

	/// <summary>A slot was tapped (null: no slot), or dropped at the end of a move.</summary>
	public class BuildingSlotSelectedSignal : Signal<BuildingSlot, bool, BuildingSlotSelectedSignal> { }

	/// <summary>A building was picked to be built.</summary>
	public class ConstructBuildingSignal : Signal<BuildingVO, ConstructBuildingSignal> { }
}
