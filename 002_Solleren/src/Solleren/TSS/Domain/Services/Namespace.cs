// Imported by WarMapTileOutlineView.cs, WarTileOutlineController.cs, which use nothing from it:
// declared so that the using lines resolve.
namespace Solleren.TSS.Domain.Services
{
}
