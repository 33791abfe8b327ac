/*
 * Base for tasks: subclasses implement Run and call OnTaskComplete, which raises TaskComplete with
 * this task as sender if anyone listens.
 */
using System;

namespace Zendenor
{
    public abstract class SimpleTask : ITask
    {
        public event EventHandler<TaskEventArgs> TaskComplete;

        public abstract void Run();

        protected SimpleTask()
        {

        }

        protected virtual void OnTaskComplete(TaskEventArgs e)
        {
            if (TaskComplete != null)
            {
                TaskComplete(this, e);
            }
        }

    }
}
