/*
 * Event data carrying whether a finished task succeeded, fixed at construction.
 */
using System;

namespace Zendenor
{
	public class TaskEventArgs : EventArgs
	{
		public TaskEventArgs(bool success)
		{
			Success = success;
		}

		public bool Success { get; private set; }
	}
}
