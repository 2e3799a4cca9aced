/*
 * Carries a server error type and an optional scene name with the message, and a null message
 * becomes an empty string. Callers can attach handler tasks, which are chained into one.
 */
using System;
using UnityEngine;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
    public class RpcoderException : Exception
    {
        /// <summary>
        /// An error that names no scene.
        /// </summary>
        public RpcoderException(string errorType, string message)
            : this(errorType, message, null)
        {
        }

        public RpcoderException(string errorType, string message, string targetScene)
            : base(message ?? string.Empty)
        {
            this.ErrorType = errorType;
            this.TargetScene = targetScene;
        }

        public RpcoderException(string errorType, string message, string targetScene, Exception innerException)
            : base(message ?? string.Empty, innerException)
        {
            this.ErrorType = errorType;
            this.TargetScene = targetScene;
        }

        public string ErrorType { get; private set; }
        public string TargetScene { get; private set; }

        private Task _errorHandler = null;
        public Task CustomErrorHandler { get { return _errorHandler; } }
        /// <summary>
        /// The first task is stored as is; each later one is chained after the existing one with
        /// ContinueWithTask, and CustomErrorHandler returns that chain.
        /// </summary>
        public void AddCustomErrorHandler(Task t)
        {
            if (_errorHandler == null) {
                _errorHandler = t;
            } else {
                _errorHandler = _errorHandler.ContinueWithTask(()=>{
                    return t;
                });
            }
        }

        /// <summary>
        /// Debug builds add the error type and target scene before and after the message; other
        /// builds return only the message.
        /// </summary>
        public override string ToString()
        {
            if (Debug.isDebugBuild)
            {
                return string.Format("{0}, {1}, {2}", ErrorType, Message, TargetScene);
            }
            else
            {
                return Message;
            }
        }
    }
}
