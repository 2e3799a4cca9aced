// Imported by MapTileDetailView.cs, which uses nothing from it: declared so that the using line
// resolves.
namespace Solleren.TSS.Models.WebViewRequest
{
}
