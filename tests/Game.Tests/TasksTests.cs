/*
 * Tests the completion rules of the task combinators, driving each child by hand through
 * ManualTask. A queue starts each child only after the previous one completes, and a batch starts
 * every child at once but completes a single time after all have finished. Empty combinators
 * complete inside Run, and a callback task passes the child's success to its callback before
 * raising its own completion.
 */
using System.Collections.Generic;
using Xunit;
using Zendenor;

public class TasksTests
{
    /// <summary>
    /// Run only records that it was called and never completes; Finish raises completion with the
    /// given success.
    /// </summary>
    private class ManualTask : SimpleTask
    {
        public bool Ran;
        public override void Run() => Ran = true;
        public void Finish(bool success) => OnTaskComplete(new TaskEventArgs(success));
    }

    [Fact]
    public void QueuedTaskRunsEachTaskAfterThePreviousCompleted()
    {
        ManualTask first = new ManualTask(), second = new ManualTask();
        var queue = new QueuedTask();
        queue.AddTask(first);
        queue.AddTask(second);
        var completed = false;
        queue.TaskComplete += (s, e) => completed = e.Success;

        queue.Run();
        Assert.True(first.Ran);
        Assert.False(second.Ran);
        first.Finish(true);
        Assert.True(second.Ran);
        // The queue must not complete while a child is still running.
        Assert.False(completed);
        second.Finish(true);
        Assert.True(completed);
    }

    [Fact]
    public void BatchTaskRunsAllAndCompletesOnceEachCompletedWhateverTheirSuccess()
    {
        ManualTask first = new ManualTask(), second = new ManualTask();
        var batch = new BatchTask();
        batch.AddTask(first);
        batch.AddTask(second);
        var results = new List<bool>();
        batch.TaskComplete += (s, e) => results.Add(e.Success);

        batch.Run();
        Assert.True(first.Ran && second.Ran);
        // The second child finishes first to show the batch waits for every child, whatever the
        // order.
        second.Finish(false);
        Assert.Empty(results);
        first.Finish(true);
        // The batch reports true although one child failed.
        Assert.Equal(new[] { true }, results);
    }

    [Fact]
    public void EmptyBatchAndEmptyQueueCompleteInsideRun()
    {
        var done = 0;
        var batch = new BatchTask();
        batch.TaskComplete += (s, e) => done++;
        batch.Run();
        var queue = new QueuedTask();
        queue.TaskComplete += (s, e) => done++;
        queue.Run();
        Assert.Equal(2, done);
    }

    [Fact]
    public void CallbackTaskHandsTheSuccessToItsCallbackBeforeCompleting()
    {
        var inner = new ManualTask();
        var order = new List<string>();
        var task = new CallbackTask(inner, success => order.Add("callback " + success));
        task.TaskComplete += (s, e) => order.Add("complete " + e.Success);

        task.Run();
        Assert.True(inner.Ran);
        inner.Finish(false);
        Assert.Equal(new[] { "callback False", "complete False" }, order);
    }
}
