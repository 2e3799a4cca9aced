/*
 * Shows one card's thumbnail from a CardViewModel. SetData saves the display flags and subscribes
 * once to the card model's status event. It then fills the frame, element, illustration, cost and
 * move label from the card's master data, and refreshes the stats and overlay. Troop-queue or card
 * updates that mention this card call Reload, which repeats SetData with the saved flags; status
 * events repeat UpdateParam. UpdateOverlay turns the deck-set, lock and unit-usage state into an
 * overlay tint and the isLocked flag. Most members read CardId.Value, so SetData must run first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.ViewModels;

public class CardThumbnailView : CardThumbnailViewBase
{
	/// <summary>
	/// Null until SetData runs; CardId and almost every member read through it.
	/// </summary>
	private CardViewModel _vm;
	/// <summary>
	/// Model that received the CardStatusUpdated handler; being null marks the first SetData call.
	/// </summary>
	private CardModelBase cardModel;
	private bool _isCheckCurrentUnit;
	private bool _isOverlay;
	private bool _isLock;
	private bool _isCheckMoveStatus;

	public CardViewModel ViewModel
	{
		get { return _vm; }
	}

	/// <summary>
	/// Written only by UpdateOverlay; when overlay is off it keeps whatever value it last had.
	/// </summary>
	public bool isLocked { get; private set; }

	/// <summary>
	/// Null before SetData, so the members that use CardId.Value throw InvalidOperationException if
	/// called earlier.
	/// </summary>
	public int? CardId { get { return _vm == null ? (int?)null : _vm.Card.CardId; } }

	public bool isDeckSet
	{
		private get { return _vm.IsDeckSet; }
		// Setting it recomputes the overlay at once, because deck-set state alone forces DISABLE
		// and a lock.
		set
		{
			_vm.IsDeckSet = value;
			UpdateOverlay();
		}
	}

	private bool IsUsed
	{
		// True when any unit in the card model contains this card.
		get { return _vm.CardModel.Units.GetByCardId(CardId.Value) != null; }
	}

	private bool IsMoveBusy
	{
		// True only with move checks on and a recorded move type other than Stay: Attack gives
		// true, Stay or null gives false.
		get { return (_isCheckMoveStatus && MoveTypeLabel.GetMoveType.HasValue && MoveTypeLabel.GetMoveType != (int)UnitSet.MoveType.Stay); }
	}

	private bool IsCurrentUnit
	{
		get
		{
			var unit = _vm.CardModel.Units.GetByCardId(CardId.Value);
			return unit != null && _vm.CardModel.EditingUnitId == unit.UnitId;
		}
	}

	protected override void Awake()
	{
		base.Awake();

		_isCheckCurrentUnit = false;
	}

	public void SetData(CardViewModel vm)
	{
		// Defaults: no current-unit check, no overlay, no lock, move status shown.
		SetData(vm, false, false, false, true);
	}

	public void SetData(CardViewModel vm, bool isCheckCurrentUnit, bool isOverlay, bool isLock, bool isCheckMoveStatus)
	{
		_vm = vm;
		_isCheckCurrentUnit = isCheckCurrentUnit;
		_isOverlay = isOverlay;
		_isLock = isLock;
		_isCheckMoveStatus = isCheckMoveStatus;

		bool isFirst = cardModel == null;
		cardModel = _vm.CardModel;

		// The handler is attached only on the first call, so the repeated SetData calls made by
		// Reload do not stack handlers; AddDisposable detaches it on dispose.
		if (isFirst)
		{
			cardModel.CardStatusUpdated += UpdateParam;
			this.AddDisposable(cardModel, c => c.CardStatusUpdated -= UpdateParam);
		}

		var cardAndMaster = vm.CardModel.Cards.GetCardAndMaster(vm.Card.CardId);
		SetFrame(cardAndMaster.Master.Rarity);
		SetElement(cardAndMaster.Master.Element);
		LoadThumbnailIllust(cardAndMaster.Master.CharacterId);
		SetCost((int)cardAndMaster.Master.Cost);
		// The label must be filled before UpdateOverlay below, because IsMoveBusy reads its
		// recorded move type.
		MoveTypeLabel.SetData(_vm.CardModel, CardId.Value, isCheckMoveStatus);

		UpdateParam();
		UpdateOverlay();
	}

	public void SetInputDelegate(Action<int> inputDelegate)
	{
		// Only TAP events reach the callback, which receives this card's id.
		ThumbnailButton.SetInputDelegate((ref POINTER_INFO ptr) => 
		                                 {
											if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
				                            {
				                            	inputDelegate(CardId.Value);
			}
		});
	}

	protected override bool HasCardStill(int characterId)
	{
		// The base class calls this when an async thumbnail finishes; false when the card is gone
		// or now has another character, so a stale texture is not shown.
		var cardAndMaster = _vm.CardModel.Cards.GetCardAndMaster(CardId.Value);
		return cardAndMaster != null && characterId == cardAndMaster.Master.CharacterId;
	}

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.Card.TroopQueue.Updated += OnTroopQueueUpdated;
		model.Card.Cards.Updated += OnCardsUpdated;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.Card.TroopQueue.Updated -= OnTroopQueueUpdated;
		model.Card.Cards.Updated -= OnCardsUpdated;
	}

	private void OnTroopQueueUpdated(QueueUpdateType type, IEnumerable<QueueTroop> items)
	{
		if (!Utility.IsActive(gameObject)) return;

		QueueTroop queueTroop = null;
		foreach (var item in items)
		{
			// Reloads once on the first queue item for this card; other items are ignored.
			if (item.CardId == CardId)
			{
				queueTroop = item;
				break;
			}
		}

		if (queueTroop != null) Reload();
	}

	private void OnCardsUpdated(EntitySet<CardCharacter>.EntitySetUpdateType type, IEnumerable<CardCharacter> cards)
	{
		// Remove updates are skipped, so a removed card keeps its last display.
		if (!Utility.IsActive(gameObject) || type == EntitySet<CardCharacter>.EntitySetUpdateType.Remove) return;

		foreach (var card in cards)
		{
			if (card.CardId == CardId) {
				Reload();
				break;
			}
		}
	}

	/// <summary>
	/// 特殊効果を持つ防御陣や養老院などの情報へ対応するためのRebuild
	/// サーバに設定後は、UnitウィンドウからDeckウィンドウへ飛んだ時点で即時反映させたいので
	/// cardとmasterは内部で再度取得するようにした
	/// </summary>
	private void Reload()
	{
		if (!Utility.IsActive(gameObject)) return;

		// Reloads only while the card still exists in the model, then rebuilds everything with the
		// flags saved by the last SetData.
		if (CardId.HasValue)
		{
			var cardAndMaster = _vm.CardModel.Cards.GetCardAndMaster(CardId.Value);
			if (cardAndMaster != null)
			{
				SetData(_vm, _isCheckCurrentUnit, _isOverlay, _isLock, _isCheckMoveStatus);
			}
		}
	}

	/// <summary>表示状態によってオーバーレイの表示を返る関数</summary>
	private void UpdateOverlay()
	{
		// Checks run in priority order: overlay off, then deck set, then lock mode.
		if (!_isOverlay)
		{
			SetOverlayColor(OverlayStatus.ENABLE);
			return;
		}

		if (isDeckSet)
		{
			SetOverlayColor(OverlayStatus.DISABLE);
			isLocked = true;
			return;
		}

		if (_isLock) //あるカードを表示してロックする状態
		{
			if (IsUsed) //1次オーダー、部隊編成などで使われているカード
			{
				// A used card in the unit being edited, with _isCheckCurrentUnit false, stays
				// ENABLE; every other used card shows ENGAGED.
				SetOverlayColor(!_isCheckCurrentUnit && IsCurrentUnit ? OverlayStatus.ENABLE : OverlayStatus.ENGAGED);
			}
			else //使われていないカード
			{
				SetOverlayColor(OverlayStatus.ENABLE);
			}
			// In lock mode a card can be tapped unless its unit is moving.
			isLocked = IsMoveBusy;
		}
		else //1次オーダー、防衛陣
		{
			SetOverlayColor(OverlayStatus.ENABLE);
			isLocked = false;
		}
	}

	/// <summary>所属兵数、戦闘力、体力バー、気力バーのパラメータを更新する</summary>
	private void UpdateParam()
	{
		if (!Utility.IsActive(gameObject)) return;

		// Nothing is updated when the card is missing.
		CardMasterPair cm = cardModel.Cards.GetCardAndMaster(CardId.Value);

		if (cm == null) return;

		// 城ボーナス等を適用する
		cardModel.UpdateTroopBonus(cm);

		var card = cm.Card;
		SetCombatPower(card);
		SetStatusBar(card);
		SetTroops(cardModel.GetNowTroops(card.CardId));
		
	}

	private void SetCombatPower(CardCharacter card)
	{
		// Total power follows the view model's bonus flag, while the base value without bonus is
		// compared against the limit to pick the text color.
		int totalCombatPower = card.GetCombatPower(_vm.IsIncludeBonusStatus);
		int baseCombatPower  = card.GetCombatPower(false);
		int limitCombatPower = card.GetLimitCombatPower();
		// Rank comes from the card's BaseCombatPower, not from the totals above.
		int rank = GameModel.Current.Master.GetCombatPowerRank(card.BaseCombatPower);
		// 戦闘力
		SetCombatPowerText(baseCombatPower, totalCombatPower, limitCombatPower);
		SetRankIcon(rank);
	}

	private void SetTroops(int troops)
	{
		// 部隊編成確認以外では兵数を計算しない
		SetTroopText(!_vm.IsShowTroopCount, troops, _vm.CardModel.TroopQueue.CheckTraining(CardId.Value));
		// The max icon shows only when counts are shown and troops have reached the training
		// maximum.
		HideMaxIcon(!_vm.IsShowTroopCount || troops < cardModel.GetTrainTroopCountMax());
	}

	private void SetStatusBar(CardCharacter card)
	{
		// 体力
		float hpRate = GetHPRateForDisplaying(card.CardId);
		// User-wide ratio that SetHpBar compares against to choose the bar shade.
		double requiredHp = GameModel.Current.User.RequiredHpRatioForDeck;
		SetHpBar(hpRate, requiredHp);

		// 気力
		int moraleValue = GetMoraleValueForDisplaying(card.CardId);
		SetMoraleBar(moraleValue);
	}

	private float GetHPRateForDisplaying(int cardID)
	{
		// HP比率計算
		if (_vm.ReflectsHPStatus)
			return GetHPRate(cardID);

		// Without HP reflection the bar is drawn full.
		return 1.0f;
	}

	private float GetHPRate(int cardID)
	{
		int nowHp = _vm.CardModel.GetNowHp(cardID);
		int maxHp = _vm.CardModel.GetMaxHp(cardID);
		// For example, 30 of 120 gives 0.25; a max of 0 gives 0 instead of dividing by zero.
		return maxHp > 0 ? (float)nowHp / maxHp : 0.0f;
	}

	private int GetMoraleValueForDisplaying(int cardID)
	{
		if (_vm.ReflectsMoraleStatus)
			return _vm.CardModel.GetNowMorale(cardID);

		// 100 fills the morale bar, since SetMoraleBar multiplies by 0.01.
		return 100;
	}

}
