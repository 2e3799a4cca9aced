using Solleren.TSS.Map;

/// <summary>
/// Server codes of a map tile's detail.
/// </summary>
public static class MapTileDetail
{
	/// <summary>
	/// IMapTile.RelationType; the trade alliance is the non-aggression relation.
	/// </summary>
	public enum RelationTypes
	{
		TradeAlliance = (int)RelationType.CODE_MAP_RELATION_TYPE_NONAGGRESSION,
	}
}
