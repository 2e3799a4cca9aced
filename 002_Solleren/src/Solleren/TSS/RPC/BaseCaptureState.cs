/*
 * Names the capture states of a base, defaulting to None at value zero.
 */
namespace Solleren.TSS.RPC
{
    public enum BaseCaptureState
    {
        None,
        NpcStaying,
        Destroying
    }
}
