using Solleren.TSS.Models;

/// <summary>
/// Server codes of queue operations.
/// </summary>
public static class OperationKindMaster
{
	/// <summary>
	/// QueueTerritory.OperationKindId. The server names the two conversions the other way round
	/// from QueueOperationKind: CityModel counts the queued territory-to-village items
	/// (QueueOperationKind.TerritoryToVillage) by CHANGE_VILLAGE_TO_TERRITORY.
	/// </summary>
	public enum OperationKindId
	{
		CODE_OPERATION_KIND_CHANGE_TERRITORY_To_VILLAGE = (int)QueueOperationKind.VillageToTerritory,
		CODE_OPERATION_KIND_CHANGE_VILLAGE_TO_TERRITORY = (int)QueueOperationKind.TerritoryToVillage,
	}
}
