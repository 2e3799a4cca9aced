// Imported by BattleQueue.cs and PresentBoxModel.cs, which use nothing from it: declared so that
// the using lines resolve.
namespace Solleren.TSS.TssObject
{
}
