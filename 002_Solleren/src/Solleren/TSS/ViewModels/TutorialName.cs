/*
 * Names each tutorial element, from map location and selection indicators through the dungeon
 * search, time-select, dispatch and unit-edit steps with their balloons. Values run implicitly
 * from zero, so reordering renumbers later members.
 */
namespace Solleren.TSS.ViewModels
{
    public enum TutorialName
    {
        LocationMessage,
        LocationIndicator,
        PanelMessage,
        SelectionIndicator,
        SelectionOutlinePanelIndicator,
        DecisionIndicator,
        ConfirmButtonIndicator,
        WaitingQueueMessage,
        FinishedQueueMessage,
        WarningMessage,
        SetupUnitSelect,
        SetupUnitSelectBalloon,
        DungeonSearch,
        DungeonSearchBalloon,
        DungeonHuntingBalloon,
        DungeonTimeSelect,
        DungeonTimeSelectBalloon,
        DungeonUnitDispatch,
        DungeonUnitDispatchBalloon,
        DungeonUnitEdit,
        DungeonUnitEditBalloon
    }
}
