/// <summary>
/// SimpleVillage.VillageType on the war map, numbered as Solleren.TSS.Map.VillageType.
/// </summary>
public enum VillageTypeElement
{
	Castle = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_CASTLE,
}
