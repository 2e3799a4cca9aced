/// <summary>
/// Unit move types a dungeon hunt checks: staying in the village, or hunting in a dungeon;
/// numbered as UnitSet.MoveType (Stay 0, Dungeon 307).
/// </summary>
public enum MoveTypeEnum
{
	MoveTypeVillage = 0,
	MoveTypeHunting = 307,
}
