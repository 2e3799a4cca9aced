namespace Solleren.IteratorTasks
{
    /// <summary>
    /// State of a task.
    /// </summary>
    /// <remarks>By default library supports only tasks stored to a task stack.</remarks>
    /// \ingroup IteratorTasksLibrary
    public enum TaskStatus
    {
        /// <summary>
        /// State of non-running tasks.
        /// </summary>
        Created = 0,

        /// <summary>
        /// Same as Created: the state a task starts in.
        /// </summary>
        Initialized = Created,

        /// <summary>
        /// State of an active task.
        /// </summary>
        Running = 1,

        /// <summary>
        /// State of a task which successfully completes a work.
        /// </summary>
        RanToCompletion = 2,

        /// <summary>
        /// State of a task which was canceled.
        /// </summary>
        Canceled = 3,

        /// <summary>
        /// State of a task which does not execute because of exception.
        /// </summary>
        Faulted = 4
    }

}
