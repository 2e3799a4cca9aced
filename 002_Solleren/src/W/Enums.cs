namespace W
{
	/// <summary>
	/// Village codes of the map tiles.
	/// </summary>
	public static class Enums
	{
		/// <summary>
		/// SimpleVillage.VillageType (an int), numbered as Solleren.TSS.Map.VillageType: the
		/// tile views treat Castle as a territory (領地), Stronghold as a fort (砦) and Fort as a
		/// residence castle (居城).
		/// </summary>
		public static class VillageType
		{
			public const int Fort = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_VILLAGE;
			public const int Stronghold = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_FORT;
			public const int Castle = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_TERRITORY;
		}

		/// <summary>
		/// SimpleVillage.BackgroundId of the NPC-held villages.
		/// </summary>
		public enum VillageBackType
		{
			NpcStronghold = 1,
			NpcLargeFort = 2,
		}
	}
}
