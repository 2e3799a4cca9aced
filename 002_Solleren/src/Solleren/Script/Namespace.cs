// Imported by API.GetStrifeUnitTroopStatus-SetWarCards.cs, which uses nothing from it: declared so
// that the using lines resolve.
namespace Solleren.Script.Util
{
}
