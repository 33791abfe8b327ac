/*
 * Wraps one task: when it completes, the callback gets its success flag first, then this task
 * raises its own completion with the same arguments.
 */
using System;

namespace Zendenor
{
    public class CallbackTask : SimpleTask
    {
        private ITask task;
        private Action<bool> callback;

        public CallbackTask(ITask task, Action<bool> callback)
        {
            this.task = task;
            this.callback = callback;
        }

        public override void Run()
        {
            task.TaskComplete += task_TaskComplete;
            task.Run();
        }

        private void task_TaskComplete(object sender, TaskEventArgs e)
        {
            callback(e.Success);
            OnTaskComplete(e);
        }
    }
}
