// Imported by BaseCaptureDispatchListItem.cs, BaseCaptureTargetListItem.cs, which use nothing from
// it: declared so that the using lines resolve.
namespace Solleren.TSS.View
{
}
