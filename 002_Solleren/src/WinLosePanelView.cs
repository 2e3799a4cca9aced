/*
 * Shows the outcome of one duel report: a win or lose symbol with its animation and particles, and
 * a message with any present notice and the rank point change. SetData brings the panel in with
 * the next button disabled and the message hidden, and the caller enables them later through
 * SetNextButtonState and ShowWinLoseMessage. The log button opens the duel detail web page for the
 * league, chain or normal duel. The next button dismisses the panel and calls OnNextClick.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WinLosePanelView : MonoBehaviour {

	#region Public members

	[SerializeField] SimpleSprite	winLoseSprite;
	[SerializeField] SpriteText		winLoseMessage;
	[SerializeField] UIButton 		logButton;
	[SerializeField] UIButton		nextButton;
	[SerializeField] GameObject		winEffect;

	/// <summary>
	/// Called after a tap on the next button has dismissed the panel; it may be left null.
	/// </summary>
	public Action					OnNextClick;

	#endregion

	#region Privage members

	private DuelReport				_duelReport;

	static readonly Rect winSpriteUVs = new Rect(0f, 0.62109375f, 0.5f, 0.19921875f);
	static readonly Rect loseSpriteUVs = new Rect(0.5f, 0.62109375f, 0.5f, 0.19921875f);

	private UIPanel					winLosePanel;

	/// <summary>
	/// A report counts as a chain or league result when the matching sub-report is present; where
	/// both could apply, league is checked first.
	/// </summary>
	private bool IsChainDuelResult { get { return this._duelReport.chainDuelReport != null; } }

	private bool IsLeagueDuelResult { get { return this._duelReport.LeagueDuelReport != null; } }

	#endregion

	#region private method
	
	/// <summary>
	/// Wires the button handlers once, so SetData can then be called for each report.
	/// </summary>
	private void Awake() {
		this.logButton.SetInputDelegate( OnLogButton );
		this.nextButton.SetInputDelegate( OnNextButton );
	}

	/// <summary>
	/// バトルレポートをセットする
	/// </summary>
	/// <param name="duelReport">Duel report.</param>
	/// <param name="isShowLog">If set to <c>true</c> is show log.</param>
	public void SetData( DuelReport duelReport, bool isShowLog ) {
		// The UIPanel is fetched on the first call and then cached. The next button reads Close
		// only for the last report with no rank change outside a league duel, and Next otherwise.
		// League results get no point change line, and chain results label the points with the
		// chain rate term.
		this._duelReport = duelReport;
		if(!this.winLosePanel) {
			this.winLosePanel = this.GetComponent<UIPanel>();
		}
		winLosePanel.BringIn();
		this.logButton.data = duelReport.DuelId;
		this.logButton.controlIsEnabled = isShowLog;
		this.SetNextButtonState(false);
		this.winLoseMessage.Hide(true);
		this.logButton.Text = TermDefinition.Instance.DuelDetailLog;
		if( duelReport.IsLastReport && duelReport.IsRankUpOrDown == null && !IsLeagueDuelResult) { // リーグデュエルは次へボタンしかない
			this.nextButton.Text = TermDefinition.Instance.Close;
		} else {
			this.nextButton.Text = TermDefinition.Instance.Next;
		}

		// 結果テキスト
		string text = string.Empty;
		if( !string.IsNullOrEmpty( duelReport.PresentMessage ) ) { // プレゼント付与メッセージがあるなら
			text = text + duelReport.PresentMessage + TermDefinition.Instance.LineBreak;
		}

		if (!IsLeagueDuelResult) {
			text += string.Format( TermDefinition.Instance.DuelPointChangeResult
			                      , IsChainDuelResult ? TermDefinition.Instance.ChainDuelRateLabel : TermDefinition.Instance.DuelRankPoint
			                      , duelReport.BeforeRankPoint
			                      , duelReport.AfterRankPoint );
		}
		this.winLoseMessage.Text = text;

		// 勝敗のシンボル
		this.SetWinLoseSprite( duelReport.IsVictory );
	}

	public void SetNextButtonState( bool isEnabled ) {
		this.nextButton.controlIsEnabled = isEnabled;
	}

	public void ShowWinLoseMessage() {
		this.winLoseMessage.Hide(false);
	}

	/// <summary>
	/// 勝敗のシンボルをセットする
	/// </summary>
	/// <param name="isVictory">If set to <c>true</c> is victory.</param>
	private void SetWinLoseSprite( bool isVictory ) {
		// The particle effect is cleared first, so a win restarts it from empty and a loss leaves
		// none on screen.
		if( isVictory ) {
			this.winLoseSprite.SetUVs(winSpriteUVs);
			this.winLoseSprite.animation.Play( "DuelWin" );
			this.winEffect.GetComponent<ParticleSystem>().Clear();
			this.winEffect.GetComponent<ParticleSystem>().Play();
		} else {
			this.winLoseSprite.SetUVs(loseSpriteUVs);
			this.winLoseSprite.animation.Play( "DuelLose" );
			this.winEffect.GetComponent<ParticleSystem>().Clear();
			this.winEffect.GetComponent<ParticleSystem>().Stop();
		}
	}
	
	private void OnLogButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			// The log button stays disabled after the tap until SetData sets it again, so one
			// report opens its page only once.
			this.logButton.controlIsEnabled = false;
			var param = new System.Collections.Generic.Dictionary<string, string>();
			param.Add( "id", this._duelReport.DuelId.ToString() );	// デュエルID
			param.Add( "from_unity", "true" );						// 下部ナビゲーションを消したいとき

			if( IsLeagueDuelResult ) {
				GameModel.Current.WebView.OpenWebView( "/pvp_league/detail.php", param, null );
			} else if( this.IsChainDuelResult ) {
				GameModel.Current.WebView.OpenWebView( "/chainduel/detail.php", param, null );
			} else {
				GameModel.Current.WebView.OpenWebView( "/pvp/detail.php", param, null );
			}
		}
	}

	/// <summary>
	/// Only taps act, and the panel is dismissed before OnNextClick runs.
	/// </summary>
	private void OnNextButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			winLosePanel.Dismiss();
			if( this.OnNextClick != null ) {
				this.OnNextClick();
			}
		}
	}

	#endregion
}
