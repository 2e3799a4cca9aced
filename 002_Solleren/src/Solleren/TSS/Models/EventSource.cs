/*
 * Holds at most one callback. Subscribe replaces any earlier callback rather than adding to it,
 * Clear removes it, and RaiseEvent calls it only when one is set.
 */
using System;

namespace Solleren.TSS.Models {
    public class EventSource<TArg> : IEventSource<TArg> {

        private Action<TArg> _callback;

        public EventSource() {
        }

        public void Subscribe(Action<TArg> callback) {
            _callback = callback;
        }

        public void Clear() {
            _callback = null;
        }
        /// <summary>
        /// 利用者投入のデータ以外はnullが入りうる
        /// </summary>
        /// <param name="arg">Argument.</param>
        public void RaiseEvent(TArg arg) {
            // The field is copied to a local first, so a Clear between the check and the call
            // cannot lead to invoking null.
            Action<TArg> h = _callback;
            if (h != null) {
                h(arg);
            }
        }
    }
}
