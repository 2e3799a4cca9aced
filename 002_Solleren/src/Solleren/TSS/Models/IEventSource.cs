/*
 * Lets callbacks taking a TArg subscribe, with a parameterless Clear.
 */
using System;

namespace Solleren.TSS.Models
{
    public interface IEventSource<TArg>
    {
        void Subscribe(Action<TArg> callback);

        void Clear();
    }
}
