using System;
using UnityEngine;

namespace Solleren.TSS.Infrastructure
{
    /// <summary>
    /// A behaviour that keeps the releases of what it subscribed to and runs them when it is
    /// disposed or destroyed.
    /// </summary>
    public class EventDrivenBehavior : MonoBehaviour, IDisposable
    {
        private readonly Disposer disposer = new Disposer();

        /// <summary>
        /// Registers release(target), typically the removal of a handler added to target.
        /// </summary>
        protected void AddDisposable<T>(T target, Action<T> release)
        {
            disposer.Add(() => release(target));
        }

        /// <summary>
        /// Registers a release.
        /// </summary>
        protected void AddDisposable(Action release)
        {
            disposer.Add(release);
        }

        /// <summary>
        /// Runs every registered release once and forgets them.
        /// </summary>
        public void Dispose()
        {
            disposer.Dispose();
        }

        protected virtual void OnDestroy()
        {
            Dispose();
        }
    }
}
