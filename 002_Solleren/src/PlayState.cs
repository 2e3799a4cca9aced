/// <summary>
/// Strife states of CurrentWarMatchInfo.WarState, numbered as StrifeModel.StrifeStates
/// (InStrife 3).
/// </summary>
public enum PlayState
{
	BATTLE = 3,
}
