// Imported by BaseCaptureDispatchInfoView.cs, BaseCaptureDispatchListItem.cs,
// BaseCaptureTargetListItem.cs, BaseCaptureTargetView.cs, which use nothing from it: declared so
// that the using lines resolve.
namespace Solleren.UIControl
{
}
