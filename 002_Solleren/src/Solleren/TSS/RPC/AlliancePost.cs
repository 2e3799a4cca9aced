/*
 * Names alliance posts. None is zero, so a default value holds no post.
 */
namespace Solleren.TSS.RPC
{
    public enum AlliancePost
    {
        None = 0,
        Leader = 1,
        SubLeader = 2,
        Strategist = 3,
        Diplomat = 4
    }
}
