/// <summary>
/// Server codes of village types.
/// </summary>
public static class VillageMaster
{
	/// <summary>
	/// Village.VillageType, numbered as Solleren.TSS.Map.VillageType.
	/// </summary>
	public enum VillageType
	{
		CODE_VILLAGE_TYPE_VILLAGE = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_VILLAGE,
	}
}
