/*
 * Gives an entity a read-only integer id.
 */
namespace Solleren.TSS.RPC
{
    public interface IEntityItem
    {
        int EntityId { get; }
    }
}
