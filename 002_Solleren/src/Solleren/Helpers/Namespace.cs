// Imported by BoxLotView.cs, CardDetailInfo.cs, which use nothing from it: declared so that the
// using lines resolve.
namespace Solleren.Helpers
{
}
