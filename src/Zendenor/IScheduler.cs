/*
 * Contract for scheduling tasks keyed by a string id, each with an int time, a payload object and
 * a callback.
 */
using System;

namespace Zendenor
{
	public interface IScheduler
    {
        float TickTime { get; }
        void ScheduleTask(string id, int time, object data, Action<object> callback);
        bool IsScheduled(string id);
        void UpdateScheduledTask(string id, int time, object data, Action<object> callback);
        void RemoveScheduledTask(string id);
        /// <summary>
        /// Takes a float delta, while the task times above are ints.
        /// </summary>
        void UpdateTasks(float delta);
    }
}
