/*
 * Shows the next-matching message and time on the order-change screen; Initialize must come before
 * SetParams, which reads the stored model.
 */
using UnityEngine;
using Solleren.TSS.Models;


/// <summary>
/// 連戦順変更画面 マッチングまでの時間
/// </summary>
public class ChainDuelNextMatchingView : MonoBehaviour 
{
	#region SerializeField
	[SerializeField]
	private SpriteText matchingMessage;		// マッチングまでのメッセージ
	[SerializeField]
	private SpriteText matchingTime;		// マッチングまでの時間
	#endregion

	#region Private Variable
	private DuelModel duelModel;
	#endregion

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	public void Initialize(DuelModel duelModel)
	{
		this.duelModel = duelModel;
		matchingMessage.Text = TermDefinition.Instance.ChainDuelOrderChangeMatchingMessage;
	}

	/// <summary>
	/// 連戦順変更モデルのセッティング
	/// </summary>
	public void SetParams()
	{	
		// The time is appended to the label text by plain concatenation, so it appears in
		// NextMatchTime's default string form.
		matchingTime.Text = TermDefinition.Instance.ChainDuelOrderChangeMatchingLabel + duelModel.ChainDuel.NextMatchTime;		
	}
}
