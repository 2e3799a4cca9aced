// Imported by IDialogManager.cs, which uses nothing from them: declared so that the using lines
// resolve.
namespace Solleren.TSS.Popup.CP
{
}
