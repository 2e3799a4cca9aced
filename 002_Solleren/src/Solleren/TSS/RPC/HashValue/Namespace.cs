// Imported by VillageListView.cs, VillageListItem.cs, RecommendedAllianceView.cs and
// RecommendedAllianceItemView.cs, which use nothing from it: declared so that the using lines
// resolve.
namespace Solleren.TSS.RPC.HashValue
{
}
