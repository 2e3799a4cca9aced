namespace Solleren.IteratorTasks
{
    /// <summary>
    /// Default progress interface for IteratorTasks library.
    /// </summary>
    /// <typeparam name="T">Type of a progress information.</typeparam>
    /// \ingroup IteratorTasksLibrary
    public interface IProgress<T>
    {
        /// <summary>
        /// Report about a progress.
        /// </summary>
        /// <param name="value">Progress value.</param>
        void Report(T value);
    }

}
