/*
 * Checks the scheduler's timing. Tasks are keyed by id and carry a delay, a data object and a
 * callback. UpdateTasks adds up elapsed time and runs due tasks only once the total reaches a full
 * tick, then removes them. The MonoScheduler test checks that the same ticking is driven from
 * scaled game time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Zendenor;

public class SchedulerTests : EngineTest
{
    [Fact]
    public void DueTaskRunsOnceWithItsDataAtTheNextTick()
    {
        var scheduler = new Scheduler { TickTime = 1 };
        var received = new List<object>();
        scheduler.ScheduleTask("reward", 100, "crate", received.Add);
        Assert.True(scheduler.IsScheduled("reward"));

        // 1.1 s is far short of the 100 s delay, so nothing runs.
        scheduler.UpdateTasks(1.1f);
        Assert.Empty(received);

        // Rescheduled into the past: due at the next check, once a tick has passed.
        scheduler.UpdateScheduledTask("reward", -1, "bigger crate", received.Add);
        scheduler.UpdateTasks(0.5f);
        Assert.Empty(received);
        // The two half-second updates reach the 1 s tick together. The task then runs once with
        // its new data and leaves the schedule.
        scheduler.UpdateTasks(0.5f);
        Assert.Equal(new object[] { "bigger crate" }, received);
        Assert.False(scheduler.IsScheduled("reward"));
        scheduler.UpdateTasks(2);
        Assert.Single(received);
    }

    [Fact]
    public void ScheduleRunsAtOnceWithoutDelayAndRefusesDuplicatesAndNullCallbacks()
    {
        var scheduler = new Scheduler();
        object received = null;
        // A delay of 0 runs the callback at once, without scheduling anything.
        scheduler.ScheduleTask("now", 0, 5, data => received = data);
        Assert.Equal(5, received);
        Assert.False(scheduler.IsScheduled("now"));

        scheduler.ScheduleTask("later", 10, null, data => { });
        Assert.Throws<Exception>(() => scheduler.ScheduleTask("later", 10, null, data => { }));
        // A second task with an existing id throws, and so does a null callback.
        Assert.Throws<Exception>(() => scheduler.ScheduleTask("none", 10, null, null));
    }

    [Fact]
    public void RemovedOrUnknownTasksNeverRun()
    {
        var scheduler = new Scheduler { TickTime = 0 };
        var ran = false;
        scheduler.ScheduleTask("a", 100, null, data => ran = true);
        scheduler.UpdateScheduledTask("a", -1, null, data => ran = true);
        scheduler.RemoveScheduledTask("a");
        // Updating an id that was never scheduled does not create the task.
        scheduler.UpdateScheduledTask("b", -1, null, data => ran = true);
        scheduler.UpdateTasks(1);
        Assert.False(ran);
        Assert.False(scheduler.IsScheduled("b"));

        // Two due tasks, each removing the other: the one that runs first removes the second.
        var runs = 0;
        Action<object> first = data => { runs++; scheduler.RemoveScheduledTask("d"); };
        Action<object> second = data => { runs++; scheduler.RemoveScheduledTask("c"); };
        scheduler.ScheduleTask("c", 100, null, first);
        scheduler.ScheduleTask("d", 100, null, second);
        scheduler.UpdateScheduledTask("c", -1, null, first);
        scheduler.UpdateScheduledTask("d", -1, null, second);
        // Which of the two tasks runs first depends on the scheduler's ordering. The test checks
        // only that exactly one runs.
        scheduler.UpdateTasks(1);
        Assert.Equal(1, runs);
    }

    [Fact]
    public void MonoSchedulerTicksFromUpdateWithGameTime()
    {
        // tickTime is set before Awake.
        var mono = Make<MonoScheduler>("Scheduler", ("tickTime", 1f));
        var ran = 0;
        mono.ScheduleTask("a", 100, null, data => ran++);
        mono.UpdateScheduledTask("a", -1, null, data => ran++);

        // With a time scale of 0, game time stops, so even a due task waits.
        Time.timeScale = 0;
        Engine.Run(2);
        Assert.Equal(0, ran);

        Time.timeScale = 1;
        Engine.Step(0.5f);
        Assert.Equal(0, ran);
        // The tick is reached only when 0.5 s and 0.6 s add up past 1 s.
        Engine.Step(0.6f);
        Assert.Equal(1, ran);
    }
}
