// Imported by the generated RPC reply classes, which use nothing from it: declared so that the
// using lines resolve.
namespace Solleren.Expression
{
}
