/*
 * Names the queue kinds. Facility is zero and the rest follow in order.
 */
namespace Solleren.TSS.RPC
{
    public enum QueueType
    {
        Facility = 0,
        Territory,
        Troop,
        Battle
    }
}
