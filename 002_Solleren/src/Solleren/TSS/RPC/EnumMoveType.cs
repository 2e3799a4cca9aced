namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Move type values compared with Unit.MoveType (an int). Idle is a unit staying home
    /// (UnitSet.MoveType.Stay).
    /// </summary>
    public static class EnumMoveType
    {
        public const int Idle = (int)Solleren.TSS.Models.UnitSet.MoveType.Stay;
    }
}
