using System;

namespace Solleren.TSS.Infrastructure
{
    /// <summary>
    /// Runs the given action when disposed.
    /// </summary>
    public class ActionDisposer : IDisposable
    {
        private readonly Action onDispose;

        public ActionDisposer(Action onDispose)
        {
            this.onDispose = onDispose;
        }

        public void Dispose()
        {
            onDispose();
        }
    }
}
