// Imported by TileOutlineAndDetailController.cs, which uses nothing from it: declared so that the using
// line resolves.
namespace Solleren.TSS.Models.Communication
{
}
