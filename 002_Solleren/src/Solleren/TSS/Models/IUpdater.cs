/*
 * Registers an update action at an int interval and returns an IDisposable handle.
 */
using System;

namespace Solleren.TSS.Models
{
    public interface IUpdater
    {
        IDisposable RegisterIntervalUpdate(int interval, Action update);
    }
}
