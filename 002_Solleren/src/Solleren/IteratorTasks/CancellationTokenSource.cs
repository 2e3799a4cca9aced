using System;

namespace Solleren.IteratorTasks
{
    /// <summary>
    /// Source of a cancellation request, read by routines through its Token.
    /// </summary>
    /// \ingroup IteratorTasksLibrary
    public class CancellationTokenSource
    {
        public CancellationTokenSource()
        {
            Token = new CancellationToken(this);
        }

        public CancellationToken Token { get; private set; }

        public bool IsCancellationRequested { get; private set; }

        /// <summary>
        /// Raised once, by the first Cancel.
        /// </summary>
        public event Action Canceled;

        public void Cancel()
        {
            if (IsCancellationRequested)
            {
                return;
            }
            IsCancellationRequested = true;
            if (Canceled != null)
            {
                Canceled();
            }
        }
    }
}
