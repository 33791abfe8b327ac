/*
 * Runs added tasks one after another, each starting when the previous one completes, then reports
 * success. The queue is emptied as it runs, so a second Run completes at once.
 */
using System.Collections.Generic;

namespace Zendenor
{
    public class QueuedTask : SimpleTask
    {
        private Queue<ITask> tasksQueue;

        public QueuedTask()
        {
            tasksQueue = new Queue<ITask>();
        }

        public void AddTask(ITask task)
        {
            tasksQueue.Enqueue(task);
        }

        public override void Run()
        {
            if (tasksQueue.Count > 0)
            {
                ITask task = tasksQueue.Dequeue();
                task.TaskComplete += RunNextTask;
                task.Run();
            }
            else
            {
                OnTaskComplete(new TaskEventArgs(true));
            }
        }

        private void RunNextTask(object sender, System.EventArgs e)
        {
            (sender as ITask).TaskComplete -= RunNextTask;
            // Calling Run again takes the next task from the queue; the finished task's success
            // flag is not checked.
            Run();
        }


    }
}
