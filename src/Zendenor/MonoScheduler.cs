/*
 * Unity component that drives a Scheduler from the frame loop. Awake creates it, each Update
 * passes the frame's delta time, and the other calls pass straight through. Calls made before
 * Awake find no scheduler.
 */
using System;
using UnityEngine;

namespace Zendenor
{
	public class MonoScheduler : MonoBehaviour, IScheduler
	{
		public float tickTime = 1;

		public float TickTime
		{
			get
			{
				return tickTime;
			}
		}

		private Scheduler scheduler;

		private void Awake()
		{
			scheduler = new Scheduler();
		}

		private void Update()
		{
			UpdateTasks(Time.deltaTime);
		}

		public void ScheduleTask(string id, int time, System.Object data, Action<System.Object> callback)
		{
			scheduler.ScheduleTask(id, time, data, callback);
		}

		public bool IsScheduled(string id)
		{
			return scheduler.IsScheduled(id);
		}

		public void UpdateScheduledTask(string id, int time, System.Object data, Action<System.Object> callback)
		{
			scheduler.UpdateScheduledTask(id, time, data, callback);
		}

		public void RemoveScheduledTask(string id)
		{
			scheduler.RemoveScheduledTask(id);
		}

		public void UpdateTasks(float delta)
		{
			// Copying the inspector value on every update lets a change to tickTime take effect
			// while the game runs.
			scheduler.TickTime = TickTime;
			scheduler.UpdateTasks(delta);
		}
	}
}
