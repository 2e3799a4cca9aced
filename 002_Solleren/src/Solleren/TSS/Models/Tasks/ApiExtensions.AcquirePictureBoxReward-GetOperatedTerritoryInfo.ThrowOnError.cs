/*
 * Wraps callback-style APIInterface calls as Solleren.IteratorTasks Task objects. Each async
 * method creates a CancellationTokenSource, a closure that checks its token, and an optional
 * progress reporter. It then builds a task whose body calls the API with the task's success
 * callback and ThrowOnError as the error callback. The same source is assigned to the task's
 * Cancellation.
 */
using System;
using Solleren.IteratorTasks;

using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
    public static partial class ApiExtensions
    {
        public static Task<AcquirePictureBoxRewardResponse> AcquirePictureBoxRewardAsync(this APIInterface api, PictureBoxRewardItem reward, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            // The closure reads the same source that is assigned to Cancellation below, so the API
            // call can check that source's token.
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            // report stays null when no progress is given, and the API receives null rather than a
            // wrapper.
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Task<AcquirePictureBoxRewardResponse>(success => api.AcquirePictureBoxReward(reward, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        public static Task<GetOperatedTerritoryInfoResponse> GetOperatedTerritoryInfoAsync(this APIInterface api)
        {
            // Delegates to the overload below with null progress, so no progress is reported.
            return api.GetOperatedTerritoryInfoAsync(null);
        }

        public static Task<GetOperatedTerritoryInfoResponse> GetOperatedTerritoryInfoAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Task<GetOperatedTerritoryInfoResponse>(success => api.GetOperatedTerritoryInfo(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Passed as the error callback, so API errors are raised as RpcoderException from inside
        /// the call instead of being returned.
        /// </summary>
        private static void ThrowOnError(string errorType, string message, string targetScene)
        {
            throw new RpcoderException(errorType, message, targetScene);
        }
    }
}
