/// <summary>
/// Milestones passed to IKpiDriver.TargetComplete and ActionComplete.
/// </summary>
public enum KpiAction
{
	/// <summary>
	/// ユーザ登録完了
	/// </summary>
	RegistUser,
	
	/// <summary>
	/// アプリインストール直後
	/// </summary>
	Installed,
	
	/// <summary>
	/// チュートリアル達成
	/// </summary>
	CompleteTutorial,
	
	/// <summary>
	/// タッチしてはじめる
	/// </summary>
	TapToStart
}
