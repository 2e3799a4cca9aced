// Imported by APIDummyServer.Requests.GetCardCharacterMaster-GetOperatedTerritoryInfo.cs and
// EnumUtility.cs, which use nothing from it: declared so that the using lines resolve.
namespace Solleren.TSS.ClientModel
{
}
