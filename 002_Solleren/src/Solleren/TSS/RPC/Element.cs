/*
 * Lists card elements. None is zero, so an unset element reads as None.
 */
namespace Solleren.TSS.RPC
{
    public enum Element
    {
        None,
        Fire,
        Water,
        Wind,
        Earth,
        Light,
        Dark
    }
}
