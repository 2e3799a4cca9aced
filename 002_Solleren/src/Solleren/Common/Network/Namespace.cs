// Imported by PictureBoxController.cs, SceneObject.cs, which use nothing from it: declared so that
// the using lines resolve.
namespace Solleren.Common.Network
{
}
