namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Named thresholds of Rarity, compared with CardCharacterMaster.Rarity (Rarity &gt;= EnumRarity.Gold).
    /// </summary>
    public static class EnumRarity
    {
        public const Rarity Rare = Rarity.Rare;
        public const Rarity Gold = Rarity.GOLD;
    }
}
