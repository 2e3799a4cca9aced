/*
 * Describes a village entity. On top of its entity id it adds a village id, name, grid position,
 * type, card cost limit, protection date and troop maximum, plus a cost check that each
 * implementer defines.
 */
namespace Solleren.TSS.RPC
{
    public interface IVillage : IEntityItem
    {
        int VillageId { get; set; }
        string VillageName { get; set; }
        int VillageX { get; set; }
        int VillageY { get; set; }
        int VillageType { get; set; }
        double CardCostLimit { get; set; }
        string ProtectDate { get; set; }
        int VillageTroopMax { get; set; }
        /// <summary>
        /// Takes a cost together with a troop count. The rule for accepting the pair is left to the
        /// implementer.
        /// </summary>
        bool ValidateCost(double cost, int troopCount);
    }
}
