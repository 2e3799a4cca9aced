using System;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// The read side of a CancellationTokenSource.
    /// </summary>
    /// \ingroup IteratorTasksLibrary
    public struct CancellationToken
    {
        private readonly CancellationTokenSource _source;

        public CancellationToken(CancellationTokenSource source)
        {
            _source = source;
        }

        public bool IsCancellationRequested
        {
            get { return _source != null && _source.IsCancellationRequested; }
        }

        /// <summary>
        /// Throws OperationCanceledException once cancellation has been requested.
        /// </summary>
        public void ThrowIfCancellationRequested()
        {
            if (IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
        }
    }
}
