/*
 * Names the two layers tutorial items can use, GUI and Default.
 */
namespace Solleren.TSS.ViewModels
{
    public enum TutorialLayerName
    {
        GUI,
        Default
    }
}
