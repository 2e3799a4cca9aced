// Aliased as DeckModels by BoxLot.cs and BoxLotMaster.cs, which use nothing from it: declared so
// that the using lines resolve.
namespace Solleren.TSS.Models.Decks
{
}
