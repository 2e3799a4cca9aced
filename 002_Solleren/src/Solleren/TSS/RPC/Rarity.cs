namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Starts at one, so a default zero value (ZERO) matches no rarity.
    /// </summary>
    public enum Rarity
    {
        Common = 1,
        Uncommon,
        Rare,
        SuperRare,
        UltraRare,
        GeruRare,
        // Other names the callers use. GOLD (the gold-foil frames and above, also
        // EnumRarity.Gold) is taken to begin at SuperRare, and Legend to be the top rarity.
        ZERO = 0,
        R = Rare,
        UR = UltraRare,
        GOLD = SuperRare,
        Legend = GeruRare,
    }
}
