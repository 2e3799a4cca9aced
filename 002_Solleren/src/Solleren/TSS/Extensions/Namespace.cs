// Imported by MapControllerBase.cs, MapTileInformationView.cs, WarDeckController.cs, which use
// nothing from it: declared so that the using lines resolve.
namespace Solleren.TSS.Extensions
{
}
