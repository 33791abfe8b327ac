using System;

namespace Zendenor
{
	/// <summary>
	/// An attack on a defensive component.
	/// </summary>
	public class DefensiveComponentEventArgs : EventArgs { }
}
