// Imported by WarMapTileOutlineView.cs and WarTileOutlineController.cs, which use nothing from
// it: declared so that the using lines resolve.
namespace Solleren.TSS.RPC.Strife
{
}
