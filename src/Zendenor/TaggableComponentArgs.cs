using System;

namespace Zendenor
{
	/// <summary>
	/// A tag added to or removed from a component.
	/// </summary>
	public class TaggableComponentArgs : EventArgs { }
}
