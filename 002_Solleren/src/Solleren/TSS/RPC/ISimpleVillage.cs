/*
 * Summarises a village as it appears on the map: id, type, name, owner, position and alliance. NPC
 * power, enemy card count, NPC hit-point percent and population are nullable for villages that
 * lack them.
 */
namespace Solleren.TSS.RPC
{
    public interface ISimpleVillage
    {
        int VillageId { get; set; }
        int VillageType { get; set; }
        string VillageName { get; set; }
        SimpleUser User { get; set; }
        int VillageX { get; set; }
        int VillageY { get; set; }
        Alliance Alliance { get; set; }
        int? NpcPower { get; set; }
        int? EnemyCardNumber { get; set; }
        /// <summary>
        /// This is the only read-only member, so implementers compute it from their own state.
        /// </summary>
        double? NpcHpPercent { get; }
        int? Population { get; set; }
    }
}
