/*
 * Map detail relations; None is -1, and the rest count up from OwnTerritory = 1 to EmptyTerritory
 * = 8.
 */
namespace Solleren.TSS.Models.Map
{
    public enum MapDetailRelationType
    {
        None = -1,
        OwnTerritory = 1,
        OwnVillage,
        OwnCastle,
        AllianceTerritory,
        EnemyTerritory,
        NpcTerritory,
        NonAggressionTerritory,
        EmptyTerritory
    }
}
