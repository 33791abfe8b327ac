using System;

namespace Zendenor
{
	/// <summary>
	/// Task interface.
	/// </summary>
	public interface ITask
	{
		/// <summary>
		/// Run the task.
		/// </summary>
		void Run();

		/// <summary>
		/// Occurs when the task is complete.
		/// </summary>
		event EventHandler<TaskEventArgs> TaskComplete;
	}
}
