/*
 * Task scheduler contract: start and cancel Tasks, list running ones, shut down with a callback
 * and a timeout in seconds, and suspend or resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
    public interface ITaskScheduler
    {
        object StartTask(Task task);
        void CancelTask(Task task);
        IEnumerable<Task> RunningTasks { get; }
        void Shutdown(Action whenAll);
        bool IsShuttingDown { get; }
        void SetShutdownTimeout( int seconds );

        void Suspend();

        void Resume();

        bool IsSuspend { get; }
    }
}
