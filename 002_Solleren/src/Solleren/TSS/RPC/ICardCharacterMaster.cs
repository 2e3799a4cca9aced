/*
 * Exposes a card character's id, element, rarity and cost as read-only values.
 */
namespace Solleren.TSS.RPC
{
    public interface ICardCharacterMaster
    {
        int CharacterId { get; }
        Element Element { get; }
        Rarity Rarity { get; }
        double Cost { get; }
    }
}
