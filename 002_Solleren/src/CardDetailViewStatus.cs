using Solleren.TSS.Models.Card;
using System;

/// <summary>
/// Fixed flags for what the detail popup may show or do in each CardDetailType. Unlisted types
/// leave every flag false.
/// </summary>
public class CardDetailViewStatus
{
	public CardDetailViewStatus(CardDetailType type)
		: this(type, null)
	{
	}

	public CardDetailViewStatus(CardDetailType type, Func<Action, bool> checkAndSaveAction)
	{
		//自分自身の画面状態をセット
		this.ViewType = type;
		//関連して表示されるカード詳細画面の状態を登録
		this.CheckAndSaveAction = checkAndSaveAction;

		// This is false by default for every type; only callers set it, and doing so disables the
		// lock button.
		this.IsUnionMaterial = false;

		switch (type)
		{
			case CardDetailType.Deck:
				//ボタンの表示状態
				this.SellButton = true;
				this.ProtectButton = true;
				this.ProductionButton = true;
				//操作可否
				this.SkillOperate = true;
				//操作可否
				this.TroopProduction = true;
				//モラルインジゲータ表示
				this.Morale = true;
				break;

			case CardDetailType.Duel:
				//ボタンの表示状態
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				//操作可否
				this.SkillOperate = false;
				//操作可否
				this.TroopProduction = true;
				//モラルインジゲータ表示
				this.Morale = true;
				break;

			case CardDetailType.War:
				//ボタンの表示状態
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				//操作可否
				this.SkillOperate = false;
				//操作可否
				this.TroopProduction = false;
				//モラルインジゲータ表示
				this.Morale = true;
				break;

			case CardDetailType.Sortie:
			case CardDetailType.WarSortie:
				//ボタンの表示状態
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				//操作可否
				this.SkillOperate = false;
				//操作可否
				this.TroopProduction = true;
				//モラルインジゲータ表示
				this.Morale = true;
				break;

			case CardDetailType.TakeOver:
			case CardDetailType.WarCardSelector:
				//ボタンの表示状態
				this.SellButton = false;
				this.ProtectButton = false;
				this.ProductionButton = false;
				//操作可否
				this.SkillOperate = false;
				//操作可否
				this.TroopProduction = false;
				//モラルインジゲータ表示
				this.Morale = true;
				break;
		}
	}

	/// <summary>
	/// 画面の種類
	/// </summary>
	public CardDetailType ViewType
	{
		get;
		private set;
	}

	/// <summary>
	/// 確認と保存を行う関数
	/// </summary>
	public Func<Action, bool> CheckAndSaveAction
	{
		get;
		private set;
	}

	/// <summary>
	/// 売却ボタンを表示するかどうか
	/// </summary>
	public bool SellButton
	{
		get;
		private set;
	}

	/// <summary>
	/// ロックボタンを表示するかどうか
	/// </summary>
	public bool ProtectButton
	{
		get;
		private set;
	}

	/// <summary>
	/// 生産を行えるかどうか
	/// </summary>
	public bool ProductionButton
	{
		get;
		private set;
	}

	/// <summary>
	/// Gets or sets a value indicating whether skill is operable.
	/// </summary>
	public bool SkillOperate
	{
		get;
		set;
	}

	/// <summary>
	/// Gets a value indicating whether troop production is operable.
	/// </summary>
	public bool TroopProduction
	{
		get;
		private set;
	}

	/// <summary>
	/// Gets a value indicating whether morale is visible.
	/// </summary>
	public bool Morale
	{
		get;
		private set;
	}

	/// <summary>
	/// Gets or sets a value indicating whether the card is a union material.
	/// </summary>
	public bool IsUnionMaterial
	{
		get;
		set;
	}
}
