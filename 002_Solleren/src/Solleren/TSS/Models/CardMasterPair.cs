/*
 * Pairs a player's card instance with its master record; both are set once in the constructor and
 * are read-only to other classes.
 */
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    public class CardMasterPair
    {
        public CardMasterPair(CardCharacter card, CardCharacterMaster master)
        {
            this.Card = card;
            this.Master = master;
        }

        public CardCharacter Card { get; private set; }

        public CardCharacterMaster Master { get; private set; }
    }
}
