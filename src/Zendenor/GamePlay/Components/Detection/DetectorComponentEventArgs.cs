using System;

namespace Zendenor.GamePlay.Components.Detection
{
	/// <summary>
	/// An object entering or leaving a detection range.
	/// </summary>
	public class DetectorComponentEventArgs : EventArgs { }
}
