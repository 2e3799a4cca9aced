// Imported by IDialogManager.cs and UserModel.cs, which use nothing from it: declared so that the
// using lines resolve.
namespace Solleren.TSS.Helper
{
}
