/*
 * Gets a device token through a Task, and the start world and scene through out parameters.
 */
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
    public interface IPushNotification
    {
        Task<string> GetDeviceToken();
        bool GetStartWorldAndScene(out int worldId, out string sceneName);

        void Clear();
    }
}
