// Imported by WarMapMockInitializer.cs and CoroutineTaskScheduler.cs, which use nothing from it:
// declared so that the using lines resolve.
namespace Solleren.TSS.Models.Repositories
{
}
