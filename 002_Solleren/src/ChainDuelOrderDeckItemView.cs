/*
 * One row in the order-change list, showing a team's name, its combat power and up to three card
 * portraits. Initialize stores the models and sets the label. One SetParams overload fills a
 * draggable row from the player's DuelDeck, using the card model and the chain duel's power total.
 * The other fills a fixed row from an OpponentDuelDeck, using the card master and the deck's own
 * power value.
 */
using UnityEngine;
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.DuelExecutor.CardActionCommands;

/// <summary>
/// 連戦順変更デッキ
/// </summary>
public class ChainDuelOrderDeckItemView : OrderChangeItemView 
{
	#region SerializeField

	[SerializeField]
	private SpriteText						combatPowerLabel;	// 戦力ラベル
	[SerializeField]
	private SpriteText						deckName;			// デッキ名
	[SerializeField]
	private SpriteText						combatPowerValue;	// 戦力数値
	[SerializeField]
	private CardImageIconView				card1;				// カード１人目
	[SerializeField]
	private CardImageIconView				card2;				// カード２人目
	[SerializeField]
	private CardImageIconView				card3;				// カード３人目

	#endregion

	#region Private Variable

	private DuelModel						duelModel	= null;
	private CardModelBase					cardModel	= null;
	#endregion

	/// <summary>
	/// ChainDuelOrderDeckItemView初期化
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	/// <param name="cardModel">カードモデル</param>
	public void Initialize(DuelModel duelModel, CardModelBase cardModel)
	{
		this.duelModel = duelModel;
		this.cardModel = cardModel;

		this.combatPowerLabel.Text = TermDefinition.Instance.ChainDuelUnitCombatPowerLabel;
	}

	/// <summary>
	/// デッキパラメータ設定
	/// </summary>
	/// <param name="index">インデックス</param>
	/// <param name="deck">デッキ</param>
	public void SetParams(int index, DuelDeck deck,Func<bool> getDragState,Action onDragStart,Action<int?,int?> onDragFinish)
	{
		// A null deck returns before anything is set, so the row keeps its previous contents and
		// drag state.
		if(deck == null)
		{
			return;
		}

		SetOrderChangeParams(index,getDragState,onDragStart,onDragFinish);
		EnabledDrag = true;

		var cardImageList = new CardImageIconView[] { card1, card2, card3 };
		// Card i fills portrait slot i, and an empty card slot clears its image by passing null.
		for(int i = 0; i < deck.CardId.Count; i++)
		{
			if(deck.CardId[i] != null)
			{
				var card = this.cardModel.Cards.GetCardAndMaster((int)deck.CardId[i]);
				cardImageList[i].SetImage(card.Master.CharacterId);
			}
			else
			{
				cardImageList[i].SetImage(null);
			}
		}

		var combatPower = this.duelModel.ChainDuel.GetUnitTotalCombatPower(deck);
		this.combatPowerValue.Text = combatPower.ToString();
		// Names are 1-based: index 0 shows as team 1 in the ChainDuelDeckLabel format.
		this.deckName.Text = string.Format(TermDefinition.Instance.ChainDuelDeckLabel,index + 1);
	}

	/// <summary>
	/// 相手用パラメータ設定
	/// </summary>
	/// <param name="index">インデックス</param>
	/// <param name="deck">デッキ</param>
	public void SetParams(int index,OpponentDuelDeck deck)
	{
		if(deck == null)
		{
			return;
		}

		// No drag callbacks are passed and dragging is turned off, so opponent rows can't be
		// reordered.
		SetOrderChangeParams(index,null,null,null);
		EnabledDrag = false;

		var cardImageList = new CardImageIconView[] { card1, card2, card3 };
		for(int i = 0; i < deck.CardNumber.Count; i++)
		{
			if(deck.CardNumber[i] != null)
			{
				var card = GameModel.Current.Master.GetCardMaster((int)deck.CardNumber[i]);
				cardImageList[i].SetImage(card.CharacterId);
			}
			else
			{
				cardImageList[i].SetImage(null);
			}
		}

		var combatPower = deck.CombatPower;
		this.combatPowerValue.Text = combatPower.ToString();
		this.deckName.Text = string.Format(TermDefinition.Instance.ChainDuelDeckLabel,index + 1);
	}
}
