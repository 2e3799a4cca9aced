// Imported by ApiExtensions.GetKakaoGreetingCount-DispatchWarUnit.cs, which uses nothing from it:
// declared so that the using lines resolve.
namespace Solleren.TSS.Physical
{
}
