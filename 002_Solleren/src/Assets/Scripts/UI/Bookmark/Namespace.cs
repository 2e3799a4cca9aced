// MapSearchAxisPanel.cs imports this namespace and uses nothing from it; it is declared so that its
// using line resolves.
namespace Assets.Scripts.UI.Bookmark
{
}
