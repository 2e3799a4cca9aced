/*
 * Modal panel for reordering chain-duel teams: it shows the formation view, the draggable order
 * list and the next opponent's name, and lets the player confirm, go back or leave for the deck
 * scene. Initialize wires the buttons and must precede SetParams, which resets the unsaved-change
 * flag and refreshes both child views; Open then shows the panel. The list's change callback sets
 * isConfirmNeeded, which decides whether Back asks before discarding. Submit sends the edited deck
 * list to the server and, on success, runs the submit callback and shows the server's message.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.DuelExecutor.CardActionCommands;
using Solleren.TSS.RPC;

/// <summary>
/// 連戦順変更パネル
/// </summary>
public class ChainDuelOrderChangePanel : MonoBehaviour 
{
	#region Constant
	private const float buttonPositionX = 40.0f;
	private const float buttonPositionXWide = 73.0f;
	#endregion

	#region SerializeField
	[SerializeField]
	private CommonPanelBackground		background;			// 背景
	[SerializeField]
	private SpriteText					orderChangeMessage;	// 順番変更画面メッセージ
	[SerializeField]
	private SpriteText					opponentName;		// 相手の名前
	[SerializeField]
	private CommonUIButton				deckButton;			// デッキ変更ボタン
	[SerializeField]
	private CommonUIButton				submitButton;		// 確定ボタン
	[SerializeField]
	private CommonUIButton				closeButton;		// 閉じるボタン
	[SerializeField]
	private ChainDuelOrderChangeFormationView	chainDuelOrderChangeFormationView;
	[SerializeField]
	private ChainDuelOrderView					chainDuelOrderView;
	#endregion

	#region Private Variable
	private DuelModel					duelModel = null;
	/// <summary>
	/// When true, the deck button is hidden and a successful submit sends the player to the
	/// ChainDuel scene.
	/// </summary>
	private bool						isDeckView = false;
	/// <summary>
	/// Set by the order list whenever two teams are swapped and reset on each SetParams.
	/// </summary>
	private bool						isConfirmNeeded = false;
	private Action						onDeckSubmit = null;

	#endregion
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	/// <param name="cardModel">カードモデル</param>
	/// <param name="isDeckView">true:連戦部隊構成画面からの遷移</param>
	public void Initialize(DuelModel duelModel, CardModelBase cardModel, bool isDeckView, Action onDeckSubmit)
	{
		this.duelModel = duelModel;
		this.isDeckView = isDeckView;
		this.onDeckSubmit = onDeckSubmit;
		this.isConfirmNeeded = false;

		chainDuelOrderView.Initialize(duelModel, cardModel);

		background.Title = TermDefinition.Instance.ChainDuelOrderChangeLabel;
		orderChangeMessage.Text = TermDefinition.Instance.ChainDuelOrderChangeMessage;

		deckButton.Text = TermDefinition.Instance.ChainDuelOrderChangeDeckButton;
		deckButton.SetInputDelegate(OnDeckButton);

		submitButton.Text = TermDefinition.Instance.ChainDuelConfirmOrder;
		submitButton.SetInputDelegate(OnSubmitButton);

		closeButton.Text = TermDefinition.Instance.Back;
		closeButton.SetInputDelegate(OnCloseButton);

	}

	/// <summary>
	/// セッティング
	/// </summary>
	public void SetParams()
	{
		if(duelModel.ChainDuel == null)
		{
			// Without a chain duel there is nothing to edit, so the panel closes instead of
			// filling.
			Close();
			return;
		}

		isConfirmNeeded = false;
		HideDeckButton(isDeckView);
		chainDuelOrderChangeFormationView.SetParams(duelModel);

		// This lambda is the only place that marks the panel as changed.
		chainDuelOrderView.SetParams(() => isConfirmNeeded = true);

		opponentName.Text = duelModel.ChainDuel.NextOpponent == null ? string.Empty : string.Format(TermDefinition.Instance.ChainDuelOrderChangeOpponentName, duelModel.ChainDuel.NextOpponent.Name);
	}

	/// <summary>
	/// 表示する
	/// </summary>
	public void Open()
	{
		Utility.SetActive(this.gameObject, true);
		// Hiding the background's own close button leaves closeButton, with its discard check, as
		// the only way back.
		background.CloseButton.Hide(true);
	}

	/// <summary>
	/// 閉じる
	/// </summary>
	public void Close()
	{
		Utility.SetActive(this.gameObject, false);
	}

	/// <summary>
	/// デッキ変更ボタンの表示/非表示
	/// </summary>
	/// <param name="hide">非表示:true</param>
	void HideDeckButton(bool hide){

		Utility.SetActiveRecursively(deckButton.gameObject, !hide);

		// With three buttons showing, the outer buttons sit at ±73; with the deck button hidden
		// they sit at ±40.
		this.closeButton.transform.localPosition = VecUtility.SetX(this.closeButton.transform.localPosition, hide ? -buttonPositionX : -buttonPositionXWide);
		this.submitButton.transform.localPosition = VecUtility.SetX(this.closeButton.transform.localPosition, hide ? +buttonPositionX : +buttonPositionXWide);
	}

	#region Private Method
	/// <summary>
	/// デッキ変更ボタン押下時の処理
	/// </summary>
	/// <param name="ptr">POINTER_INFO</param>
	private void OnDeckButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}

		// Leaving for the deck scene throws away the edited order, so the player must confirm
		// before the panel closes and the scene changes.
		GameModel.Current.Dialog.ShowAcceptDeclineDialog(TermDefinition.Instance.ChainDuelOrderChangeDestructionMessage,() => {
			Close();
			GameModel.Current.SceneChanger.Change("ChainDuelDeck");
		});
	}

	/// <summary>
	/// 確定ボタン押下時の処理
	/// </summary>
	/// <param name="ptr">POINTER_INFO</param>
	private void OnSubmitButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}

		GameModel.Current.Dialog.ShowAcceptDeclineDialog(TermDefinition.Instance.ChainDuelOrderChangeConfirmationMessage,() => {
			var decks = chainDuelOrderView.GetEditingDeck();

			// On error nothing is shown here and the panel stays open; the callback and the
			// message run only when t.Error is null.
			GameModel.Current.Duel.RegisterChainDuel(decks).OnComplete(t => {
				if(t.Error == null)
				{
					if(onDeckSubmit != null)
					{
						onDeckSubmit();
					}

					GameModel.Current.ShowOkDialog(t.Result.Message,() => {
						if(isDeckView)
						{
							GameModel.Current.SceneChanger.Change("ChainDuel");
						}
					});
				}
			});
		});
	}

	/// <summary>
	/// 閉じるボタン押下時の処理
	/// </summary>
	/// <param name="ptr">POINTER_INFO</param>
	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}

		// An unchanged order closes at once, while a changed one asks before it is thrown away.
		if(isConfirmNeeded)
		{
			GameModel.Current.Dialog.ShowAcceptDeclineDialog(TermDefinition.Instance.ChainDuelOrderChangeDestructionMessage,() => {
				Close();
			});
		}
		else
		{
			Close();
		}
	}
	#endregion
}
