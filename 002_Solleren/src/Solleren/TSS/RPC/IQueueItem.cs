/*
 * Exposes a queued operation's id, its creation and reserve dates as strings, its operation kind
 * id and an optional reload time.
 */
namespace Solleren.TSS.RPC
{
    public interface IQueueItem
    {
        int QueueId { get; }
        string CreateDate { get; }
        string ReserveDate { get; }
        int OperationKindId { get; }
        int? ReloadTime { get; }
    }
}
