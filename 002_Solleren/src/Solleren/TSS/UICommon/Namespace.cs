// Imported by AbilityDetail.cs, CardAbilityDetailView.cs, which use nothing from it: declared so
// that the using lines resolve.
namespace Solleren.TSS.UICommon
{
}
