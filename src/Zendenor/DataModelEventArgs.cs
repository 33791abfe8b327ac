using System;

namespace Zendenor
{
	/// <summary>
	/// A data model entry that was added, removed or updated.
	/// </summary>
	public class DataModelEventArgs<T> : EventArgs { }
}
