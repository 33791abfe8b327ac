/*
 * Runs every added task at once and reports its own completion, always with success, once each of
 * them has reported completion. An empty batch completes at once.
 */
using System.Collections.Generic;

namespace Zendenor
{
    public class BatchTask : SimpleTask
    {
        private List<ITask> tasksList;

        private int counter;


        public BatchTask()
        {
            tasksList = new List<ITask>();
        }

        public void AddTask(ITask task)
        {
            this.tasksList.Add(task);
        }

        public override void Run()
        {
            this.counter = 0;

            if (this.tasksList.Count > 0)
            {
                for (int i = 0; i < this.tasksList.Count; i++)
                {
                    // Subscribing before Run still counts a task that completes while inside its
                    // own Run.
                    this.tasksList[i].TaskComplete += CountTaskComplete;
                    this.tasksList[i].Run();
                }
            }
            else
            {
                OnTaskComplete(new TaskEventArgs(true));
            }
        }

        private void CountTaskComplete(object sender, System.EventArgs e)
        {
            (sender as ITask).TaskComplete -= CountTaskComplete;
            // Each handler detaches itself, so a task is counted once per run; with three tasks,
            // the third completion raises the event.
            this.counter++;
            if (this.counter == this.tasksList.Count)
            {
                OnTaskComplete(new TaskEventArgs(true));
            }
        }
    }
}
