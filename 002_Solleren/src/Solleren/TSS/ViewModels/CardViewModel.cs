/*
 * Wraps one card character with display flags for the card list. The constructor stores the card
 * model and turns on the bonus, troop count, HP and morale flags. IsDeckSet starts false, and it
 * is the only flag the list carries over when its source is replaced.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
namespace Solleren.TSS.ViewModels
{
    public class CardViewModel
    {
        public CardCharacter Card { get; set; }

        public bool IsDeckSet { get; set; }

        public bool IsIncludeBonusStatus { get; set; }

        public bool IsShowTroopCount { get; set; }

        public bool ReflectsHPStatus { get; set; }

        public bool ReflectsMoraleStatus { get; set; }

        public CardModelBase CardModel { get; private set; }

        public CardViewModel(CardModelBase cardModel)
        {
            CardModel = cardModel;
            IsIncludeBonusStatus = true;
            IsShowTroopCount = true;
            ReflectsHPStatus = true;
            ReflectsMoraleStatus = true;
        }
    }
}
