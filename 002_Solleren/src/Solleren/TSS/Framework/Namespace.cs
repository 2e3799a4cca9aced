// Imported by AndroidApInfo.cs and CardModel.cs, which use nothing from it: declared so that the
// using lines resolve.
namespace Solleren.TSS.Framework
{
}
