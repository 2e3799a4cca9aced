/*
 * Lists the tutorial presentation kinds: arrow, balloon, goddess and finger.
 */
namespace Solleren.TSS.ViewModels
{
    public enum TutorialType
    {
        Arrow,
        Balloon,
        Goddess,
        Finger
    }
}
