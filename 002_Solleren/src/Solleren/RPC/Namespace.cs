// Imported by BoxLotMasterSerializer.cs, which uses nothing from it: declared so that the using
// lines resolve.
namespace Solleren.RPC.Types
{
}
