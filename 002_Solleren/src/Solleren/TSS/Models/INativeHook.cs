/*
 * A two-string message event plus an entry point taking a hook method name and value.
 */
using System;
using UnityEngine;

namespace Solleren.TSS.Models
{
    public interface INativeHook
    {
        event Action<string, string> MessageReceived;        
        void OnReceived( string _hookMethodName, string _value );
    }
}
