using Zenject;

namespace RagnaCycle.MapSignal
{
	/// <summary>The tombstones left on the map changed.</summary>
	public class TombestoneUpdateSignal : Signal<TombestoneUpdateSignal> { }
}
