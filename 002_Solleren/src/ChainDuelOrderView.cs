/*
 * Builds and runs the drag-to-swap order list for the player's teams. Beside it sits a read-only
 * list of the next opponent's teams or, when no opponent is set, the next-matching time. SetParams
 * fills the lists and takes a working copy of the model's editing decks, together with a parallel
 * list of row views. A drag that ends on two rows swaps both lists at the same indexes, swaps the
 * rows' Index values and raises onChangeOrder. GetEditingDeck hands the working copy to the panel
 * for submission.
 */
using UnityEngine;
using System;
using Solleren.TSS.Models;
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.RPC;


/// <summary>
/// 連戦順変更リスト
/// </summary>
public class ChainDuelOrderView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private List<UISlicedSprite>		orderLabelList			= new List<UISlicedSprite>();
	[SerializeField]
	private List<Vector2>				ownOrderItemPosList		= new List<Vector2>();
	[SerializeField]
	private List<Vector2>				opponentOrderItemPosList= new List<Vector2>();
	[SerializeField]
	private GameObject					ownOrderRoot;		// 自分の連戦順のRoot
	[SerializeField]
	private GameObject					opponentOrderRoot;	// 相手の連戦順のRoot

	[SerializeField]
	private GameObject					ownOrderListItemPrefab;		// 自分の連戦順のListItem
	[SerializeField]
	private GameObject					opponentOrderListItemPrefab;// 相手の連戦順のListItem

	[SerializeField]
	private ChainDuelNextMatchingView	chainDuelNextMatchingView;
	#endregion

	#region Private Variable
	private DuelModel						duelModel		= null;
	private CardModelBase					cardModel		= null;
	/// <summary>
	/// Working copy of the team order: swaps change this list, not the model's list.
	/// </summary>
	private List<DuelDeck>					editingDeck		= null;
	private	List<ChainDuelOrderDeckItemView> ownOrderList	= new List<ChainDuelOrderDeckItemView>();
	private List<ChainDuelOrderDeckItemView> opponentOrderList= new List<ChainDuelOrderDeckItemView>();
	private List<ChainDuelOrderDeckItemView> editingOrder	= null;
	/// <summary>
	/// A single flag for all of the player's rows, which they read through GetDragState.
	/// </summary>
	private bool							 isDraging		= false;
	private Action							onChangeOrder	= null;
	#endregion

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	public void Initialize(DuelModel duelModel, CardModelBase cardModel)
	{
		this.duelModel = duelModel;
		this.cardModel = cardModel;
		chainDuelNextMatchingView.Initialize(duelModel);
	}

	/// <summary>
	/// デュエルモデルのセッティング
	/// </summary>
	/// <param name="onChangeOrder">順番変更イベント</param>
	public void SetParams(Action onChangeOrder)
	{
		this.onChangeOrder = onChangeOrder;

		// Whether an opponent is set decides between the opponent list and the matching-time view.
		var isChainDuel = duelModel.ChainDuel.NextOpponent != null;

		Utility.SetActiveRecursively(chainDuelNextMatchingView.gameObject, !isChainDuel);

		CreateOwnOrderListItem(duelModel, cardModel);
		if(isChainDuel)
		{
			CreateOpponentOrderListItem(duelModel, cardModel);
		}
		else
		{
			chainDuelNextMatchingView.SetParams();
		}

		// Copying the returned list keeps swaps local until the panel submits it; the DuelDeck
		// entries themselves are still shared with the model.
		editingDeck = new List<DuelDeck>(duelModel.ChainDuel.GetEditingDecks());
		// Index i of editingOrder matches index i of editingDeck, as CreateOwnOrderListItem keeps an
		// item for every team.
		editingOrder = new List<ChainDuelOrderDeckItemView>(ownOrderList);
		SetOrderLabel(duelModel);
		Utility.SetActive(opponentOrderRoot,isChainDuel);

	}

	#region Private Method
	/// <summary>
	/// 攻撃順ラベルを更新する
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	private void SetOrderLabel(DuelModel duelModel)
	{
		for(int i = 0; i < orderLabelList.Count; i++)
		{
			// Labels past the end of OrderNames are blanked, and any blank label is hidden,
			// including one whose name inside the range is empty.
			if(i < duelModel.ChainDuel.OrderNames.Count)
			{
				orderLabelList[i].Text = duelModel.ChainDuel.OrderNames[i];
			}
			else
			{
				orderLabelList[i].Text = string.Empty;
			}

			Utility.SetActive(orderLabelList[i].gameObject, orderLabelList[i].Text != string.Empty);
		}
	}

	/// <summary>
	/// 順番変更用リストアイテムを作成する
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	/// <param name="cardModel">カードモデル</param>
	private void CreateOwnOrderListItem(DuelModel duelModel, CardModelBase cardModel)
	{
		var decks = duelModel.ChainDuel.GetEditingDecks();

		if(decks != null)
		{
			for(int i = 0; i < decks.Count; i++)
			{
				// Teams with no cards get a hidden item, so item i always belongs to team i.
				ChainDuelOrderDeckItemView itemView = null;
				// Rows are pooled by index: a later call reuses row i and creates only the rows
				// beyond the pool's current size.
				if(ownOrderList.Count <= i)	
				{
					itemView = Utility.InstantiateGetComponent<ChainDuelOrderDeckItemView>(ownOrderRoot, ownOrderListItemPrefab);
					itemView.Initialize(duelModel, cardModel);
					ownOrderList.Add(itemView);
				}
				else
				{
					itemView = ownOrderList[i];
				}

				var hasCards = decks[i].CardId.Any(x => x != null);
				Utility.SetActive(itemView.gameObject, hasCards);
				if(hasCards)
				{
					// ownOrderItemPosList needs an entry for every index of a team that has cards.
					var pos = ownOrderItemPosList[i];
					itemView.transform.localPosition = new Vector3(pos.x,pos.y,-0.3f);
					itemView.SetParams(i,decks[i], GetDragState, OnDragStart, OnDragFinish);
				}
			}
		}
	}

	/// <summary>
	/// 相手の順番変更用リストアイテムを作成する
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	/// <param name="cardModel">カードモデル</param>
	private void CreateOpponentOrderListItem(DuelModel duelModel, CardModelBase cardModel)
	{
		// Opponent rows are built on the first call that has an opponent; later calls leave them
		// as they are.
		if(opponentOrderList.Count == 0)
		{
			var nextOpponent = duelModel.ChainDuel.NextOpponent;

			if(nextOpponent != null)
			{
				var decks = nextOpponent.Decks;

				for(int i = 0; i < decks.Count; i++)
				{
					ChainDuelOrderDeckItemView itemView = null;
					itemView = Utility.InstantiateGetComponent<ChainDuelOrderDeckItemView>(opponentOrderRoot, opponentOrderListItemPrefab);
					
					var pos = opponentOrderItemPosList[i];
					itemView.transform.localPosition = new Vector3(pos.x,pos.y,-0.2f);
					itemView.Initialize(duelModel, cardModel);
					itemView.SetParams(i,decks[i]);

					opponentOrderList.Add(itemView);
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// 編集中のデッキを取得する
	/// </summary>
	/// <returns>編集中の順番</returns>
	public List<DuelDeck> GetEditingDeck()
	{
		return editingDeck;
	}

	/// <summary>
	/// デッキの順番変更
	/// </summary>
	/// <param name="deckIndex1">順番を変更するデッキ1人目のインデックス</param>
	/// <param name="deckIndex2">順番を変更するデッキ2人目のインデックス</param>
	private void OnSwitchOrder(int deckIndex1, int deckIndex2)
	{
		// Trace for indexes 0 and 2 with decks A, B, C and rows X, Y, Z: the decks become C, B, A
		// and the rows Z, Y, X.
		var tempDeck = editingDeck[deckIndex1];
		var tempItem = editingOrder[deckIndex1];
		editingDeck[deckIndex1] = editingDeck[deckIndex2];
		editingDeck[deckIndex2] = tempDeck;
		editingOrder[deckIndex1] = editingOrder[deckIndex2];
		editingOrder[deckIndex2] = tempItem;

		// X now sits in slot 2 and Z in slot 0. If they held Index 0 and 2, the swap gives X 2 and
		// Z 0, so each row's Index names its new slot again.
		var tempIndex	= tempItem.Index;
		tempItem.Index      = editingOrder[deckIndex1].Index;
		editingOrder[deckIndex1].Index = tempIndex;

		if(onChangeOrder != null)
		{
			onChangeOrder();
		}
	}

	/// <summary>
	/// ドラッグ状態の取得
	/// </summary>
	/// <returns>ドラッグ状態</returns>
	private bool GetDragState(){
		return this.isDraging;
	}

	/// <summary>
	/// ドラッグ開始時イベント
	/// </summary>
	private void OnDragStart()
	{
		isDraging = true;
	}

	/// <summary>
	/// ドラッグ終了時イベント
	/// </summary>
	/// <param name="index1">順番を変更するデッキ1人目のインデックス</param>
	/// <param name="index2">順番を変更するデッキ2人目のインデックス</param>
	private void OnDragFinish(int? index1, int? index2)
	{
		isDraging = false;

		// A drag that ends without two row indexes only clears the drag flag and changes no order.
		if(index1 != null && index2 != null)
		{
			OnSwitchOrder((int)index1, (int)index2);
		}
	}
}
