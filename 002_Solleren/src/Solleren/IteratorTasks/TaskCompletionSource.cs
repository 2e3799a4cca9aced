using System;
using System.Collections;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// A task completed from outside: Task ends when SetResult is called.
    /// </summary>
    /// \ingroup IteratorTasksLibrary
    public class TaskCompletionSource<T>
    {
        public TaskCompletionSource()
        {
            var task = new Task<T>();
            task.SetRoutineFactory(() => WaitForResult(task));
            Task = task;
        }

        public Task<T> Task { get; private set; }

        public void SetResult(T result)
        {
            Task.SetResult(result);
        }

        /// <summary>
        /// What a scheduler driving the task steps: a frame at a time until the result is set.
        /// </summary>
        private static IEnumerator WaitForResult(Task<T> task)
        {
            while (!task.IsDone)
            {
                yield return null;
            }
        }
    }
}
