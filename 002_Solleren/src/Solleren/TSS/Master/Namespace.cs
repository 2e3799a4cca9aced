// Imported by DuelReportPanelView.cs, DuelUserView.cs, which use nothing from it: declared so that
// the using lines resolve.
namespace Solleren.TSS.Master
{
}
