// Imported by APIDummyServer.GetMap-SetWarUnitCardCharacter.cs and
// APIDummyServer.Requests.GetDelayQueue-GetCardCharacterMaster.cs, which use nothing from it:
// declared so that the using lines resolve.
namespace Solleren.Util
{
}
