// Imported by WorldMapModel.cs and WorldMapSortieModel.cs, which use nothing from it: declared so
// that the using lines resolve.
namespace Solleren.TSS.NowLoading
{
}
