/// <summary>
/// Server codes of the strife results.
/// </summary>
public static class StrifeValues
{
	/// <summary>
	/// WarResult.VictoryState, numbered as WarModel.WarResultStates (Lose 0, Win 1).
	/// </summary>
	public enum VictoryState
	{
		TYPE_LOSE = 0,
		TYPE_WIN = 1,
	}
}
