/*
 * Runs callbacks once a number of seconds has passed, measured by wall-clock UTC time. Each task
 * stores its absolute due time. UpdateTasks adds up frame deltas, and once more than TickTime has
 * built up, ProcessTasks runs every callback that is due. Task ids are unique keys.
 */
using System;
using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
	/// Record of one pending callback; Time is the due moment in seconds since the Unix epoch.
	/// </summary>
	internal class ScheduledTask
	{
		public ScheduledTask(string id, double time, System.Object data, Action<System.Object> callback)
		{
			Id = id;
			Time = time;
			Data = data;
			Callback = callback;
		}

		public string Id { get; private set; }

		public double Time { get; private set; }

		public System.Object Data { get; private set; }

		public Action<System.Object> Callback { get; private set; }
	}

	public class Scheduler : IScheduler
	{
		private IDictionary<string, ScheduledTask> scheduledTasks;
		private float elapsedTime;

		public float TickTime { get; set; }

		public Scheduler()
		{
			scheduledTasks = new Dictionary<string, ScheduledTask>();
		}

		public void ScheduleTask(string id, int time, System.Object data, Action<System.Object> callback)
		{
			if (!scheduledTasks.ContainsKey(id))
			{
				if (callback != null)
				{
					if (time > 0)
					{
						// Scheduling 30 seconds at time 1000 stores a due time of 1030.
						scheduledTasks.Add(id, new ScheduledTask(id, DateTime.GetUTCTimeInSeconds() + time, data, callback));
					}
					else
					{
						// A time of zero or less runs the callback now and stores nothing.
						callback(data);
					}
				}
				else
				{
					throw new Exception("Callback cannot be null");
				}
			}
			else
			{
				throw new Exception("This task id already exists");
			}
		}

		public bool IsScheduled(string id)
		{
			return scheduledTasks.ContainsKey(id);
		}

		public void UpdateScheduledTask(string id, int time, System.Object data, Action<System.Object> callback)
		{
			if (IsScheduled(id))
			{
				// Only an existing id is replaced, and its due time is counted again from now;
				// unknown ids are ignored.
				scheduledTasks[id] = new ScheduledTask(id, DateTime.GetUTCTimeInSeconds() + time, data, callback);
			}
		}

		public void RemoveScheduledTask(string id)
		{
			// Removing an unknown id does nothing.
			scheduledTasks.Remove(id);
		}

		public void UpdateTasks(float delta)
		{
			elapsedTime += delta;

			// With TickTime 1 and deltas of 0.6, the second call reaches 1.2, processes and keeps
			// 0.2. At most one pass runs per call. A TickTime of 0 processes on every call once
			// any time has passed.
			if (elapsedTime > TickTime)
			{
				ProcessTasks();

				elapsedTime -= TickTime;
			}
		}

		protected void ProcessTasks()
		{
			// Due ids are gathered first because the dictionary cannot change while it is being
			// enumerated.
			IList<string> tasksToRemove = new List<string>();

			double nowTime = DateTime.GetUTCTimeInSeconds();

			foreach (var task in scheduledTasks)
			{
				if (task.Value.Time <= nowTime)
				{
					tasksToRemove.Add(task.Key);
				}
			}

			var count = tasksToRemove.Count;
			for (var i = 0; i < count; i++)
			{
				ScheduledTask task;
				// A callback run before may have removed this task; it is then skipped.
				if (!scheduledTasks.TryGetValue(tasksToRemove[i], out task))
				{
					continue;
				}
				// Removing the task before its callback runs lets the callback schedule the same
				// id again.
				scheduledTasks.Remove(tasksToRemove[i]);
				task.Callback(task.Data);
			}
		}
	}
}
