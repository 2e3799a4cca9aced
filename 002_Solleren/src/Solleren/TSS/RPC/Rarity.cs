namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Starts at one, so a default zero value matches no rarity.
    /// </summary>
    public enum Rarity
    {
        Common = 1,
        Uncommon,
        Rare,
        SuperRare,
        UltraRare,
        GeruRare,
    }
}
