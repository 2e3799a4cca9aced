// Imported by APIDummyServer.3.cs and APIDummyServer.10.cs, which use nothing from it: declared so
// that the using lines resolve.
namespace Solleren.Util
{
}
