// Imported by CityController.cs, which uses nothing from it: declared so that the using line
// resolves.
namespace Solleren.TSS.Infrastructure.Utils
{
}
