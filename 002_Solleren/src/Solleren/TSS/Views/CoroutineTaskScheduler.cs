/*
 * Runs tasks as Unity coroutines, keeps a table of running tasks, and manages an orderly shutdown.
 * StartTask accepts a task only while running and only when it is still Initialized, records it,
 * and removes it again when it completes. Shutdown waits for that table to empty before moving to
 * ShutDown and calling the queued callbacks. CheckShutdownTimeout, polled by the caller, forces
 * the end when waiting lasts too long. Suspend and Resume pause stepping without dropping any
 * task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Repositories;
using Solleren.TSS.Infrastructure;
using Task = Solleren.IteratorTasks.Task;

namespace Solleren.TSS.Views
{
    /// <summary>
    /// コルーチンによってタスクを実行するTaskSchedulerです.
    /// </summary>
    public class CoroutineTaskScheduler : ITaskScheduler
    {
        /// <summary>
        /// Moves only forward: Running, then ShuttingDown, then ShutDown; nothing in the class
        /// returns to Running.
        /// </summary>
        private enum TaskState
        {
            Running,
            ShuttingDown,
            ShutDown
        }

        public CoroutineTaskScheduler(Func<IEnumerator, Coroutine> startCoroutine)
        {
            StartCoroutine = startCoroutine;
        }

        void ITaskScheduler.SetShutdownTimeout(int seconds)
        {
            // The timeout is whole seconds; it replaces the 18 second default.
            _shutdownTimeout = System.TimeSpan.FromSeconds(seconds);
        }

        object ITaskScheduler.StartTask(Task task)
        {
            if(state != TaskState.Running)
            {
                // Once shutdown has begun, new tasks are refused and null is returned instead of a
                // coroutine.
                return null;
            }
            if(task.Status != TaskStatus.Initialized)
            {
                return null;
            }
            AddTask(task);
            // The completion hook is registered after AddTask, so every tracked start has a
            // matching removal, and that removal can finish a pending shutdown.
            task.OnComplete(t => RemoveTask(task));
            return StartCoroutine(Suspendable(task));
        }

        void ITaskScheduler.CancelTask(Task task)
        {
            int count;
            // Only the tracking table is changed here; the coroutine already started is not
            // touched by this method.
            if (runningTasks.TryGetValue(task, out count))
            {
                RemoveTask(task);
            }
        }

        void ITaskScheduler.Suspend()
        {
            _suspended = true;
        }

        void ITaskScheduler.Resume()
        {
            _suspended = false;
        }

        bool ITaskScheduler.IsSuspend
        {
            get
            {
                return _suspended;
            }
        }

        IEnumerable<Task> ITaskScheduler.RunningTasks
        {
            get { return runningTasks.Keys; }
        }

        void ITaskScheduler.Shutdown(Action whenAll)
        {
            // With nothing running, the state ends at once and the callback fires right away.
            if(runningTasks.Count == 0)
            {
                state = TaskState.ShutDown;
                whenAll();
                return;
            }
            if(state == TaskState.ShutDown)
            {
                whenAll();
                return;
            }
            // A repeated call while shutting down adds another callback and restarts the timeout
            // clock.
            onShutdown += whenAll;
            state = TaskState.ShuttingDown;
            this.shutdownBiginingTime = DateTime.Now;
        }

        bool ITaskScheduler.IsShuttingDown
        {
            get
            {
                return state == TaskState.ShuttingDown || state == TaskState.ShutDown;
            }
        }

        public Func<IEnumerator, Coroutine> StartCoroutine { get; private set; }

        private TimeSpan _shutdownTimeout = TimeSpan.FromSeconds(18);

        private DateTime shutdownBiginingTime;

        public TimeSpan ShutdownTimeout
        {
            get
            {
                return _shutdownTimeout;
            }
        }

        /// <summary>
        /// The caller must poll this. On timeout the task list is cleared and the scene is forced
        /// to "Title". The onShutdown callbacks are not called, and the state becomes ShutDown.
        /// </summary>
        public void CheckShutdownTimeout()
        {
            if(state == TaskState.ShuttingDown)
            {
                var end = DateTime.Now;
                var diff = end - shutdownBiginingTime;
                // For example, with the default 18 seconds, a poll 19 seconds after Shutdown
                // forces the Title scene.
                if(diff > ShutdownTimeout)
                {
                    runningTasks.Clear();
                    state = TaskState.ShutDown;
                    GameModel.Current.SceneChanger.ForceChange("Title");
                }
            }
        }

        private bool _suspended = false;

        /// <summary>
        /// 実行中のタスク一覧です。
        /// keyがTask, valueが引数として渡された回数。
        /// </summary>
        private Dictionary<Task, int> runningTasks = new Dictionary<Task, int>();
        private TaskState state = TaskState.Running;

        private Action onShutdown;

        private void AddTask(Task t)
        {
            int count;
            if(runningTasks.TryGetValue(t, out count))
            {
                count++;
            }
            else
            {
                // The first add stores 0 and each further add raises it by one, so a task added
                // once is dropped by its first RemoveTask.
                count = 0;
            }
            runningTasks[t] = count;
        }

        private void RemoveTask(Task t)
        {
            int count;
            if(runningTasks.TryGetValue(t, out count))
            {
                count--;
                if(count <= 0)
                {
                    runningTasks.Remove(t);
                }
                else
                {
                    runningTasks[t] = count;
                }
            }
            // The last removal during ShuttingDown ends the shutdown and runs each queued callback
            // once.
            if(state == TaskState.ShuttingDown && runningTasks.Count == 0)
            {
                state = TaskState.ShutDown;
                if(onShutdown != null)
                {
                    onShutdown();
                }
            }
        }

        private IEnumerator Suspendable(Task task)
        {
            while(task.IsDone == false)
            {
                if (_suspended)
                {
                    // While suspended, one frame passes per loop without advancing the task.
                    yield return null;
                    continue;
                }
                if(task.MoveNext())
                {
                    // The task's own yielded value passes to Unity, so the task can wait on
                    // anything a coroutine can.
                    yield return task.Current;
                }
            }
        }
    }
}
