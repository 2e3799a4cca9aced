// AnimationObject.cs and VillagePanelView.cs import this namespace and use nothing from it; it is
// declared so that their using lines resolve. The asset manager class itself is
// Solleren.TSS.Models.AssetManager.
namespace Solleren.TSS.AssetManager
{
}
