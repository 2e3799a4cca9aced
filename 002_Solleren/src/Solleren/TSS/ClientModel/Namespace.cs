// Imported by APIDummyServer.11.cs and EnumUtility.cs, which use nothing from it: declared so that
// the using lines resolve.
namespace Solleren.TSS.ClientModel
{
}
