// Imported by API.4.cs, which uses nothing from it: declared so that the using
// lines resolve.
namespace Solleren.Script.Util
{
}
