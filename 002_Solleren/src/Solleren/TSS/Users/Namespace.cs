// Imported by ApiExtensions.2.cs, which uses nothing from it: declared so that the using
// lines resolve.
namespace Solleren.TSS.Users
{
}
