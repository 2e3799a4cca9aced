using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// A task driven step by step by a coroutine: each MoveNext advances its routine by one step,
    /// and Current is what the routine yielded, for the coroutine host to wait on.
    /// </summary>
    /// <remarks>
    /// An exception thrown while the routine steps ends the task as faulted with that exception as
    /// its Error. The completion callbacks run once, when the task ends by success, fault or cancel.
    /// </remarks>
    /// \ingroup IteratorTasksLibrary
    public class Task : IEnumerator
    {
        private IEnumerator _routine;
        private Func<IEnumerator> _routineFactory;
        private object _current;
        private List<Action<Task>> _callbacks = new List<Action<Task>>();

        /// <summary>
        /// Runs the given routine step by step.
        /// </summary>
        public Task(IEnumerator routine)
        {
            _routine = routine;
        }

        /// <summary>
        /// The routine is created on the first MoveNext, not when the task is built.
        /// </summary>
        public Task(Func<IEnumerator> routineFactory)
        {
            _routineFactory = routineFactory;
        }

        /// <summary>
        /// For the derived tasks that set their routine themselves.
        /// </summary>
        protected Task()
        {
        }

        /// <summary>
        /// Sets the routine factory of a task built with the protected constructor.
        /// </summary>
        internal void SetRoutineFactory(Func<IEnumerator> routineFactory)
        {
            _routineFactory = routineFactory;
        }

        public TaskStatus Status { get; private set; }

        /// <summary>
        /// The error the task ended with; null while it runs and after a success or a plain cancel.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// The token source the routine checks. Cancel() cancels it.
        /// </summary>
        public CancellationTokenSource Cancellation { get; set; }

        /// <summary>
        /// Time of the first step.
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// Time the task ended.
        /// </summary>
        public DateTime EndTime { get; private set; }

        public bool IsDone
        {
            get
            {
                return Status == TaskStatus.RanToCompletion || Status == TaskStatus.Faulted || Status == TaskStatus.Canceled;
            }
        }

        public bool IsCompleted
        {
            get { return IsDone; }
        }

        public object Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Advances the routine by one step. False once the task has ended.
        /// </summary>
        public bool MoveNext()
        {
            if (IsDone)
            {
                return false;
            }
            try
            {
                if (Status == TaskStatus.Initialized)
                {
                    Status = TaskStatus.Running;
                    StartTime = DateTime.Now;
                    if (_routine == null && _routineFactory != null)
                    {
                        _routine = _routineFactory();
                    }
                }
                if (_routine != null && _routine.MoveNext())
                {
                    // The routine may have ended the task itself (a cancel during the step).
                    if (IsDone)
                    {
                        return false;
                    }
                    _current = _routine.Current;
                    return true;
                }
            }
            catch (Exception e)
            {
                Complete(TaskStatus.Faulted, e);
                return false;
            }
            Complete(TaskStatus.RanToCompletion, null);
            return false;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Registers a callback for the end of the task; it runs at once if the task has ended.
        /// </summary>
        public Task OnComplete(Action<Task> callback)
        {
            if (IsDone)
            {
                callback(this);
            }
            else
            {
                _callbacks.Add(callback);
            }
            return this;
        }

        /// <summary>
        /// Calls the handler with every error of a failed task.
        /// </summary>
        public Task OnErrorAsOne(Action<IEnumerable<Exception>> handler)
        {
            return OnComplete(t =>
            {
                if (t.Error != null)
                {
                    handler(Flatten(t.Error));
                }
            });
        }

        /// <summary>
        /// Calls the handler with each error of the given type.
        /// </summary>
        public Task OnError<TException>(Action<TException> handler) where TException : Exception
        {
            return OnComplete(t =>
            {
                if (t.Error != null)
                {
                    foreach (var e in Flatten(t.Error))
                    {
                        var typed = e as TException;
                        if (typed != null)
                        {
                            handler(typed);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Cancels the token source and ends the task as canceled.
        /// </summary>
        public void Cancel()
        {
            if (IsDone)
            {
                return;
            }
            if (Cancellation != null)
            {
                Cancellation.Cancel();
            }
            Complete(TaskStatus.Canceled, null);
        }

        /// <summary>
        /// Cancels the token source and ends the task with the given error.
        /// </summary>
        public void Cancel(Exception error)
        {
            if (IsDone)
            {
                return;
            }
            if (Cancellation != null)
            {
                Cancellation.Cancel();
            }
            Complete(TaskStatus.Faulted, error);
        }

        /// <summary>
        /// Runs the routine made by next after this task, unless this one failed or was canceled;
        /// the returned task then ends the same way.
        /// </summary>
        public Task ContinueWith(Func<IEnumerator> next)
        {
            return ContinueWithTask(() => new Task(next));
        }

        /// <summary>
        /// Runs the task made by next after this task, unless this one failed or was canceled; the
        /// returned task then ends the same way. Otherwise it ends as the task from next ends.
        /// </summary>
        public Task ContinueWithTask(Func<Task> next)
        {
            var continuation = new Task();
            continuation.SetRoutineFactory(() => continuation.RunInSeries(this, next));
            return continuation;
        }

        /// <summary>
        /// A task that has already ended successfully.
        /// </summary>
        public static Task Empty()
        {
            var task = new Task();
            task.Complete(TaskStatus.RanToCompletion, null);
            return task;
        }

        /// <summary>
        /// A task that has already ended with the given result.
        /// </summary>
        public static Task<T> Return<T>(T value)
        {
            var task = new Task<T>();
            task.SetResult(value);
            return task;
        }

        /// <summary>
        /// Steps every given task (those nobody else has started) and ends when all have ended;
        /// it fails with their errors if any failed.
        /// </summary>
        public static Task WhenAllTask(params Task[] tasks)
        {
            var all = new Task();
            all.SetRoutineFactory(() => all.RunInParallel(tasks));
            return all;
        }

        /// <summary>
        /// Ends the task with the result of another: its error, its cancel, or success.
        /// </summary>
        internal void CompleteAs(Task other)
        {
            if (other.Status == TaskStatus.Canceled)
            {
                Complete(TaskStatus.Canceled, null);
            }
            else
            {
                Complete(other.Error != null ? TaskStatus.Faulted : TaskStatus.RanToCompletion, other.Error);
            }
        }

        /// <summary>
        /// Ends the task and runs the completion callbacks in the order they were added. A callback
        /// that throws is logged as an unhandled exception and makes the task faulted with that
        /// error (if it had none), and the callbacks after it still run, so the error handlers see it.
        /// </summary>
        internal void Complete(TaskStatus status, Exception error)
        {
            if (IsDone)
            {
                return;
            }
            Status = status;
            Error = error;
            EndTime = DateTime.Now;
            _current = null;
            var callbacks = _callbacks;
            _callbacks = new List<Action<Task>>();
            foreach (var callback in callbacks)
            {
                try
                {
                    callback(this);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                    if (Error == null)
                    {
                        Error = e;
                        Status = TaskStatus.Faulted;
                    }
                }
            }
        }

        /// <summary>
        /// Waits for the task to end: steps it if nobody has started it, else waits a frame at a
        /// time for whoever drives it.
        /// </summary>
        internal static IEnumerator Await(Task task)
        {
            if (task.Status == TaskStatus.Initialized)
            {
                while (task.MoveNext())
                {
                    yield return task.Current;
                }
            }
            while (!task.IsDone)
            {
                yield return null;
            }
        }

        private IEnumerator RunInSeries(Task first, Func<Task> next)
        {
            var steps = Await(first);
            while (steps.MoveNext())
            {
                yield return steps.Current;
            }
            if (first.Error != null || first.Status == TaskStatus.Canceled)
            {
                CompleteAs(first);
                yield break;
            }
            var second = next();
            steps = Await(second);
            while (steps.MoveNext())
            {
                yield return steps.Current;
            }
            CompleteAs(second);
        }

        private IEnumerator RunInParallel(Task[] tasks)
        {
            var owned = new List<Task>();
            foreach (var task in tasks)
            {
                if (task.Status == TaskStatus.Initialized)
                {
                    owned.Add(task);
                }
            }
            while (true)
            {
                // One step of each unfinished task per round; what each yielded is waited on in
                // turn, so no task resumes before its own wait is over.
                var waits = new List<object>();
                foreach (var task in owned)
                {
                    if (task.MoveNext() && task.Current != null)
                    {
                        waits.Add(task.Current);
                    }
                }
                var allDone = true;
                foreach (var task in tasks)
                {
                    allDone &= task.IsDone;
                }
                if (allDone)
                {
                    break;
                }
                if (waits.Count == 0)
                {
                    yield return null;
                }
                foreach (var wait in waits)
                {
                    yield return wait;
                }
            }
            var errors = new List<Exception>();
            foreach (var task in tasks)
            {
                if (task.Error != null)
                {
                    errors.AddRange(Flatten(task.Error));
                }
            }
            if (errors.Count == 1)
            {
                Complete(TaskStatus.Faulted, errors[0]);
            }
            else if (errors.Count > 1)
            {
                Complete(TaskStatus.Faulted, new AggregateException(errors));
            }
        }

        private static IEnumerable<Exception> Flatten(Exception error)
        {
            var aggregate = error as AggregateException;
            if (aggregate != null)
            {
                return aggregate.Flatten().InnerExceptions;
            }
            return new[] { error };
        }
    }
}
