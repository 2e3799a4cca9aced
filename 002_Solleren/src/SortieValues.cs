/// <summary>
/// Server codes of UnitTroopStatus: why a unit cannot be dispatched (CanDispatchFlg) or sent as
/// reinforcement (CanReinforceFlg), and the combat evaluation. They are the numbers of the
/// UnitSet.CanDispatchFlg, UnitSet.CanReinforceFlg and UnitTroopStatus.Evaluation enums.
/// </summary>
public static class SortieValues
{
	public static class DispatchFlag
	{
		public const int STATE_PROTECT = 2;
		public const int STATE_HOLIDAY = 3;
		public const int STATE_BEGINNER = 4;
		public const int STATE_NON_AGGRESSION = 5;
		public const int STATE_NEIGHBOR = 6;
		public const int STATE_ENEMY_USER_FALL = 7;
		public const int STATE_ENEMY_ALLIANCE_FALL = 8;
		public const int STATE_MY_USER_FALL = 9;
		public const int STATE_AILLIANCE_FALL = 10;
		public const int STATE_MORALE = 11;
		public const int STATE_TERRITORY = 12;
	}

	public static class ReinforceFlag
	{
		public const int STATE_POSSIBLE = 0;
		public const int STATE_VACANT = 1;
		public const int STATE_AILLIANCE = 2;
		public const int STATE_LIMIT = 3;
	}

	/// <summary>
	/// Blue: the enemy is weaker; red: it is stronger.
	/// </summary>
	public static class CombatEvaluation
	{
		public const int STATE_BLUE_PLUS = -2;
		public const int STATE_BLUE = -1;
		public const int STATE_NONE = 0;
		public const int STATE_RED = 1;
		public const int STATE_RED_PLUS = 2;
	}
}
