using System;
using System.Collections;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// A task with a result: its routine is handed the setter of the result.
    /// </summary>
    /// \ingroup IteratorTasksLibrary
    public class Task<T> : Task
    {
        /// <summary>
        /// Runs routine(setResult) step by step; the result is what the routine passes to the
        /// setter (default when it never does).
        /// </summary>
        public Task(Func<Action<T>, IEnumerator> routine)
        {
            SetRoutineFactory(() => routine(value => Result = value));
        }

        internal Task()
        {
        }

        public T Result { get; private set; }

        /// <summary>
        /// Registers a callback for the end of the task; it runs at once if the task has ended.
        /// </summary>
        public Task<T> OnComplete(Action<Task<T>> callback)
        {
            base.OnComplete(t => callback(this));
            return this;
        }

        /// <summary>
        /// A task whose result is the selector applied to this task's result. It fails or is
        /// canceled as this task is, without calling the selector.
        /// </summary>
        public Task<U> Select<U>(Func<T, U> selector)
        {
            var selected = new Task<U>();
            selected.SetRoutineFactory(() => selected.RunSelect(this, selector));
            return selected;
        }

        /// <summary>
        /// Ends the task with the given result.
        /// </summary>
        internal void SetResult(T value)
        {
            if (IsDone)
            {
                return;
            }
            Result = value;
            Complete(TaskStatus.RanToCompletion, null);
        }

        private IEnumerator RunSelect<TSource>(Task<TSource> source, Func<TSource, T> selector)
        {
            var steps = Await(source);
            while (steps.MoveNext())
            {
                yield return steps.Current;
            }
            if (source.Error != null || source.Status == TaskStatus.Canceled)
            {
                CompleteAs(source);
                yield break;
            }
            SetResult(selector(source.Result));
        }
    }
}
