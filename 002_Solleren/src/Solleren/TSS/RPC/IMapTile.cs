/*
 * Describes one map tile: settable grid coordinates, optional sprite and relation types and a
 * panel pattern id, plus a read-only village summary and a protection end date string.
 */
namespace Solleren.TSS.RPC
{
    public interface IMapTile
    {
        int MapTileX { get; set; }
        int MapTileY { get; set; }
        int? DynamicMapTileSpriteType { get; set; }
        int? RelationType { get; set; }
        int PanelPatternId { get; set; }
        ISimpleVillage SimpleVillage { get; }
        string ProtectEndDate { get; }
    }
}
