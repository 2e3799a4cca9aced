using System;
using System.Collections.Generic;

namespace Solleren.TSS.Infrastructure
{
    /// <summary>
    /// Holds releases and disposables and runs each once, in the order added, on Dispose.
    /// </summary>
    public class Disposer : IDisposable
    {
        private List<Action> releases = new List<Action>();

        public void Add(Action release)
        {
            releases.Add(release);
        }

        public void Add(IDisposable disposable)
        {
            releases.Add(disposable.Dispose);
        }

        public void Dispose()
        {
            var current = releases;
            releases = new List<Action>();
            foreach (var release in current)
            {
                release();
            }
        }
    }
}
