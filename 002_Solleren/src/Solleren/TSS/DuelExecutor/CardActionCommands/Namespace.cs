// Imported by ChainDuelDeckView.cs, ChainDuelOrderChangePanel.cs, ChainDuelOrderDeckItemView.cs,
// which use nothing from it: declared so that the using lines resolve.
namespace Solleren.TSS.DuelExecutor.CardActionCommands
{
}
