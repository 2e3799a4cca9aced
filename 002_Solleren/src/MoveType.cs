/// <summary>
/// Unit move types set on Unit.MoveType, numbered as UnitSet.MoveType.
/// </summary>
public enum MoveType
{
	Reinforcement = 301,
	Attack = 302,
	WarReinforcement = 1503,
	WarAttack = 1504,
}
