/**
 * ユニオン設定
 *
 * ベースカードに入れるデッキコンポーネント(ベースデッキ)と
 * 吸収カードに入れるデッキコンポーネント(素材デッキ)を持つ。
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Solleren.UILibs;
using Solleren.TSS.Collections;
using Solleren.TSS.Constant;
using Solleren.TSS.Exceptions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

/// <summary>
/// Runs the union screen. It tracks one base-card slot, one material slot and a stack of material
/// cards that earlier drops pushed out of that slot. It decides what each drag, drop and button
/// press does, shows the point cost and progress hints, and runs the level-up, arousal,
/// skill-limit-break and skill-transfer requests. Begin must run first: Update returns at once
/// until _initialized is set at the end of Begin.
/// </summary>
public class UnionDeckView : MonoBehaviour {

    // ステータスターミナル引数を全部渡すのもアレなので、
    // ユニオン進行情報のバッファとしてフィールドを用意

    private Solleren.TSS.RPC.CardCharacter beforeCard; // 実行前カード状態のバッファ

    /// <summary>
    /// Filled by SetMaterialCardsNameList when the union button passes its checks.
    /// GetMaterialCardNameList reads it later to list the used cards in the confirmation and result
    /// dialogs. Names of Rare or higher cards are already wrapped in colour markup.
    /// </summary>
    private List<string> materialCardsName = new List<string>(); // ユニオンに使用する素材カードのリストのバッファ

    /// <summary>
    /// Filled in the same loop as materialCardsName, so both lists hold the same cards in the same
    /// order. Only the normal result window reads it.
    /// </summary>
    private List<CardCharacterMaster> materialCardMasterLists = new List<CardCharacterMaster>();

	/// <summary>
	/// Set in Begin. Every card lookup and union request on this screen goes through it.
	/// </summary>
	private CardModelBase cardModel; // カードのモデル
	/// <summary>
	/// Taken from deckViewGameObject in Initialize. Drag state, slot contents and card ids are all
	/// read and changed through this object.
	/// </summary>
	private DeckView _deckView;        // Viewを使って行うカードの処理

	// 素材スタック
	[SerializeField]
	private int materialStackSize = 10;
	/// <summary>
	/// Holds the material card objects that a later drop pushed out of the single material slot in
	/// a normal union. The slot card plus this stack form the whole material set, so the count is
	/// Count + 1 whenever the slot is filled. PopMaterialStack moves the newest pushed card back
	/// into the slot when the slot card is removed.
	/// </summary>
	RemovableStack<GameObject> materialStack = new RemovableStack<GameObject>();
	/// <summary>
	/// AdjustMaterialCardPosition fans the stacked cards out from the slot position. The n-th card
	/// it enumerates moves 5·n along x and 5·n·0.2 = n along z.
	/// </summary>
	private const float materialStackOffsetX = 5f;
	private const float materialStackOffsetZ = 0.2f;

	////////////////////////////////
	// UI パーツ
	////////////////////////////////
	[SerializeField]
	private UIButton historyButton;        // ユニオン履歴ボタン
	[SerializeField]
	private UIButton lotButton;            // ユニオン結果ボタン
	[SerializeField]
	private UIButton deckButton;           // デッキボタン
	[SerializeField]
	private UIButton exitButton;           // 完了ボタン
	[SerializeField]
	private UIButton unionButton;          // ユニオンボタン
	[SerializeField]
	private UIButton sortButton;           // ソートボタン

	[SerializeField]
	private UIButton lvUpDeckButton;       // ベースユニオンボタン（LvUpタブ）
	[SerializeField]
	private UIButton addSkillDeckButton;	 // スキル引き継ぎボタン（LvUpタブ）

	// Panel
	[SerializeField]
	public UIPanelManager uiPanelManager;                       // パネルマネージャ
	[SerializeField]
	private GameObject deckViewGameObject;                      // デッキビュー画面
	[SerializeField]
	private GameObject skillSelectDailogGameObject;             // スキル選択
	[SerializeField]
	private GameObject paymentDailogGameObject;                 // 支払い選択
	[SerializeField]
	private GameObject unionAnimationPanel;                     // ユニオンアニメーション
	[SerializeField]
	private GameObject unionWarningObject;                      // ユニオンの最終確認
	[SerializeField]
	private GameObject levelUpDeck;                             // ベースユニオン
	[SerializeField]
	private GameObject addSkillDeck;                            // スキル引き継ぎ

	// 画面説明ラベル
	[SerializeField]
	private SpriteText titleUnion;                           // 「ユニオン」
	[SerializeField]
	private SpriteText ConsumptionCPNum;                  // 「消費ＣＰ」右の数字
	[SerializeField]
	private SpriteText PossessionCPNum;                    // 「所持ＣＰ」右の数字
	[SerializeField]
	private SpriteText ConsumptionCPLabel;              // 「消費ＣＰ」
	[SerializeField]
	private SpriteText PossessionCPLabel;                // 「所持ＣＰ」
	[SerializeField]
	private SpriteText levelUpDeckText;                    // 「ベースカード」
	[SerializeField]
	private SpriteText addSkillDeckText;                    // 「引継スキル」
	[SerializeField]
	private SpriteText baseCardText;                        // 「カード」

	[SerializeField]
	private SpriteText materialCardNumText;								// 素材カードの枚数

	// 結果表示領域
	[SerializeField]
	private GameObject unionResultWindowGameObject; // ユニオン実行結果表示画面
	[SerializeField]
	private GameObject unionWindowGameObject; // ダイアログ
	[SerializeField]
	private GameObject selectLimitBreakSkillPanel;
	// ユニオン進行説明
	[SerializeField]
	private UnionNavigationPopupBalloon navigationBalloon;
	// ポップアップスピーチバルーン
	[SerializeField]
	private GameObject popupBalloon;
	// リミットブレイクラベル
	[SerializeField]
	private GameObject limitBreakLabel;
	// スキルリミットブレイクラベル
	[SerializeField]
	private GameObject skillLimitBreakLabel;
	// 覚醒ラベル
	[SerializeField]
	private GameObject arousalLabel;
	// 覚醒演出用
	[SerializeField]
	private CardArousalEffectView arousalEffectView;

	/// <summary>
	/// Also used as the anchor of the navigation balloon that asks for a base card.
	/// </summary>
	private Vector3 deckPosBase = new Vector3(-110, -108, -20); // ベースデッキ先頭の座標
	/// <summary>
	/// PopMaterialStack moves cards back here, and the stack fan-out is measured from this point.
	/// </summary>
	private Vector3 deckPosMaterial = new Vector3(-28, -108, -20); // 素材デッキ先頭の座標

	// 画面起動時から動いていて、変化しないオブジェクト類
	private UIBistateInteractivePanel uiSkillSelectDialogPanel;
	private UIBistateInteractivePanel uiPaymentDialogPanel;

	/// <summary>
	/// Used only as the denominator of the material count label. The actual drop limit in
	/// SetCardInDeck comes from materialStackSize.
	/// </summary>
	const int MaxMaterialCards = 10;

	/// <summary>
	/// Both slot arrays have length 1, so every loop over them runs once. GetBaseCard and
	/// GetMaterialCard read index 0 directly.
	/// </summary>
	DeckView.DeckStruct[] deckStructBase = new DeckView.DeckStruct[1]; // ベースデッキリスト
	DeckView.DeckStruct[] deckStructMaterial = new DeckView.DeckStruct[1]; // 素材デッキリスト

	/// <summary>
	/// Lets Update skip every frame until Begin has built the slots and fetched _deckView.
	/// </summary>
	bool _initialized = false;	

	/// <summary>
	/// Recomputed on every frame in Update from the base slot. OnPressUnion checks it together with
	/// isCardSet.
	/// </summary>
	bool isBaseCardSet = false; // ベースカードが置かれているか

	/// <summary>
	/// Text colour markup. It is appended after highlighted text so the text that follows goes back
	/// to the normal colour.
	/// </summary>
	string normalFontColor = "[#24162A]";
	/// <summary>
	/// Colour markup for Rare-or-higher card names, changed skill levels and the lines about
	/// missing points.
	/// </summary>
	string rareCardFontColor = "[#FF3C3C]";

	// ユニオンタイプ
	enum UNION_TYPE {
		UNION_NORMAL,		// 通常
		UNION_ADD,			// スキル引継ぎ
	}	
	
	// コインタイプ
	enum COIN_TYPE {
		COIN_SP,				// ポイントで支払い
		COIN_CP,				// コインで支払い
	}	
	
	/// <summary>
	/// Changed only by the two tab buttons. It switches the cost formula, the material stacking
	/// rule, the mismatch checks and the StartUnion branch.
	/// </summary>
	UNION_TYPE _currentUnionType; // 今現在のユニオンのタイプ
	/// <summary>
	/// Set to SP in Begin and changed only by the payment buttons in PaymentAddUnionDialogWindow.
	/// _ExecNormalUnion and ExecAddUnion both read it, so a normal union uses whatever payment type
	/// was chosen last.
	/// </summary>
	COIN_TYPE useCoinType; // 今現在の支払いタイプ

    // Viewの初期化
    void Initialize() {
		// Gives each slot its index and fixed target position. The deck view uses these when it
		// snaps cards back during Update.
		for(int i = 0; i < deckStructBase.Length; i++) {
			deckStructBase[i] = new DeckView.DeckStruct();
			deckStructBase[i].posIndex = i;
			deckStructBase[i].targetPos = deckPosBase;
		}

		for(int i = 0; i < deckStructMaterial.Length; i++) {
			deckStructMaterial[i] = new DeckView.DeckStruct();
			deckStructMaterial[i].posIndex = i;
			deckStructMaterial[i].targetPos = deckPosMaterial;
		}

		// The component lookups must come before Begin uses _deckView and before any dialog is
		// opened.
		_deckView = deckViewGameObject.GetComponent<DeckView>();
		uiSkillSelectDialogPanel = skillSelectDailogGameObject.GetComponent<UIBistateInteractivePanel>();
		uiPaymentDialogPanel = paymentDailogGameObject.GetComponent<UIBistateInteractivePanel>();
		// Hides all managed panels so the screen starts with no dialog open.
		uiPanelManager.Dismiss();
	}

	/// <summary>
	/// Entry point for the screen. It initialises the slots, connects the buttons, loads the label
	/// texts from TermDefinition, resets both mode fields and starts the shared deck view in UNION
	/// mode with OnTapCardCallBack as its tap handler.
	/// </summary>
	public void Begin(CardModelBase cardModel, MapModelBase map) {
		this.cardModel = cardModel;

        // Must run before the delegates and text below, because those use _deckView and the dialog
        // panels that Initialize fetches.
        Initialize();

		// ボタンにコール先を登録する
		exitButton.AddInputDelegate(OnPressReturn);
		historyButton.AddInputDelegate(OnPressHistory);
		lotButton.AddInputDelegate(OnPressLot);
		deckButton.AddInputDelegate(OnPressDeck);
		unionButton.AddInputDelegate(OnPressUnion);
		lvUpDeckButton.AddInputDelegate(OnPressUnionLvUp);
		addSkillDeckButton.AddInputDelegate(OnPressUnionAdd);
		sortButton.AddInputDelegate(OnPressSortButton);

		// ナビゲーション管理
		navigationBalloon.recommendedMaterialsButton.AddInputDelegate(OnPressRecommendMaterialsButton);

		// ボタンの名前をTermDefinitionから取得して置き換える
		titleUnion.Text = TermDefinition.Instance.Title_Union;
		exitButton.Text = TermDefinition.Instance.Done;
		historyButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.UnionHistory);
		lotButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Lot);
		deckButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Deck + "\n" + TermDefinition.Instance.Edit);
		unionButton.Text = TermDefinition.Instance.Union;
		sortButton.Text = TermDefinition.Instance.Sort;
		lvUpDeckButton.Text = TermDefinition.Instance.BaseUnion;
		addSkillDeckButton.Text = TermDefinition.Instance.SkillFromUnion;

		levelUpDeckText.Text = TermDefinition.Instance.BaseUnion;
		addSkillDeckText.Text = TermDefinition.Instance.SkillFromUnion;
		baseCardText.Text = TermDefinition.Instance.BaseCardLabel;

		ConsumptionCPLabel.Text = TermDefinition.Instance.Consumption + TermDefinition.Instance.SP;
		PossessionCPLabel.Text = TermDefinition.Instance.Possession + TermDefinition.Instance.SP;

		// Both modes are reset on every Begin, so a screen opened again always starts in SP
		// payment on the normal tab.
		useCoinType = COIN_TYPE.COIN_SP; // 今現在の支払いタイプ
		_currentUnionType = UNION_TYPE.UNION_NORMAL; // 今現在のユニオンのタイプ

		// The sort configuration is given to the deck view before BeginDeckView starts it.
		_deckView.SortConf = CreateSortConfig();
		_deckView.BeginDeckView(DeckView.DeckType.UNION, cardModel, map, OnTapCardCallBack);

        // Set last, so Update does not touch the slots until every reference above is assigned.
        _initialized = true;
	}

	/**
	 * ユニオンカードタップ時に呼ばれるコールバック
	 */
	private void OnTapCardCallBack(int cardId) {
		// The current material ids are passed to the detail view. The sell callback lets this
		// screen clean up slots that refer to a card that was sold.
		IEnumerable<int> materialCardIds = GetCardIds();
		// カードの詳細を開く
		_deckView.ShowCardDetailFromUnion(cardId, materialCardIds, OnSellCardCallBack);
	}

	/** 
	 * カード売却後の更新
	 * 売却したカードをデッキや素材スタックに持っているなら
	 * そこから削除しないといけない
	 */
	private void OnSellCardCallBack() {
		// ベースデッキの更新
		UpdateDeck(deckStructBase, true);

		// 素材デッキの更新
		UpdateDeck(deckStructMaterial, false);

		// 素材スタックの更新
		RemoveMaterialStack();

		// 素材カードカウントの更新
		SetMaterialCardCount(GetMaterialCardsNum());

		// カードリストの更新
		_deckView.UpdateCardList();

		// ユニオン進行案内の更新
		ShowUnionFeedBack();
	}

	/**
	 * デッキ（デッキ・素材デッキのいずれも）の更新をするメソッド
	 * 存在しなくなったカードをデッキから外す
	 */
	private void UpdateDeck(DeckView.DeckStruct[] deckStructList, bool isBase) {
		for(int i = 0; i < deckStructList.Length; i++) {
			DeckView.DeckStruct deckStruct = deckStructList[i];
			GameObject cardObject = deckStruct.gameObject;

			// デッキにセットされている場合
			if(cardObject != null) {
				// The id is looked up again in the card model. A null result means the card no
				// longer exists (it was sold from the detail view), so its slot is cleared.
				CardCharacter deletedCard = cardModel.Cards.GetById(_deckView.GetCardId(cardObject));
				// nullだったら削除
				if(deletedCard == null) {
					// For the base slot, RemoveDeck also clears every material, because materials
					// only make sense with a base card.
					RemoveDeck(deckStruct, isBase);
				}
			}
		}
	}

	/**
	 * 更新処理
	 */
    void Update() {
		// Guards against frames that run before Begin.
		if(!_initialized) return;

		// ベースデッキに配置していたカードの位置を調整する
		// ドロップされたら、他のカードの位置を調整するなどのデッキの処理を行う
		for(int i = 0; i < deckStructBase.Length; i++) {
			DeckView.DeckStruct deckStruct = deckStructBase[i];
			// ドロップの処理
			if(_deckView.isDrop(deckStruct)) {
				DropCardFromDeck(deckStructBase, i, true);
			}

			// カードの座標を調整
			_deckView.UpdatePosition(deckStruct);
			// Recomputed every frame instead of at each drop, so any path that empties the slot is
			// seen on the next frame.
			isBaseCardSet = deckStructBase[i].gameObject == null ? false : true;

			// ユニオン進行説明
			// ベースカードが置かれたら実行可能
			SetDeckNavigation();
		}

		// 素材デッキに配置していたカードの位置を調整する
		// ドロップされたら、他のカードの位置を調整するなどのデッキの処理を行う
		for(int i = 0; i < deckStructMaterial.Length; i++) {
			DeckView.DeckStruct deckStruct = deckStructMaterial[i];
			// ドロップの処理
			if(_deckView.isDrop(deckStruct)) {
				DropCardFromDeck(deckStructMaterial, i, false);
			}

			// カードの座標を調整
			_deckView.UpdatePosition(deckStruct);
		}		

		// カードをデッキにセット
		if(_deckView.isDrop()) {
			SetCardInDeck(_deckView.GetCardListDragCard(), false);
		}

		// Called every frame, so the point labels follow changes in the user's points without an
		// explicit refresh.
		UpdateText();
	}

	/** ラベルの更新。
	 *  所持CPは常に現状に合わせ続けていく。
	 *  消費CPは常にセットしているカードから算出。
	 */
	private void UpdateText() {
		// Only the SP balance is shown here. The CP balance is checked separately in the
		// skill-transfer payment flow.
		int userHaveCP = GameModel.Current.User.UserPoint.Sp;

		ConsumptionCPNum.Text = "[#675B6B]---";
		PossessionCPNum.Text = "[#675B6B]" + userHaveCP.ToString();

		// スキル引継ぎタブの時には、スキル引継ぎの必要ポイントを表示する
		// レアリティはいずれの場合も変わらない想定
		GameObject baseCard = GetBaseCard();
		if(baseCard != null) {
			int cardId = _deckView.GetCardId(baseCard);
			// A normal union costs the per-card cost times the number of materials. For example,
			// 100 per card with the slot plus two stacked cards gives 300. The skill-transfer tab
			// always uses the flat UnionSkillCost, whatever the material count.
			int needCP = (_currentUnionType == UNION_TYPE.UNION_NORMAL) ?  cardModel.Cards.GetUnionLevelUpCost(cardId) * GetMaterialCardsNum() : GameModel.Current.User.UnionSkillCost;
			// The figure turns red when the current SP is below the cost.
			string fontColor = (userHaveCP < needCP) ? "[#FF3C3C]" : "[#675B6B]";
			ConsumptionCPNum.Text = fontColor + needCP.ToString();
		}
	}

	/// <summary>
	/// Handles every drop of a card from the list, and every card placed by the recommend button. A
	/// drop on the base slot replaces the base card. Otherwise, if a base card exists, the card is
	/// checked as a material and either rejected with a warning or placed. DragEnd and the feedback
	/// refresh always run at the end.
	/// </summary>
	public void SetCardInDeck(GameObject dragCardPrefab, bool isRecommendUnion) {
		// Written by the base-slot check below. When isRecommendUnion is true, the second
		// isBehindDeck call is skipped, so index keeps the value from that first call.
		int index;
		int cardId = _deckView.GetCardId(dragCardPrefab);

		// ベースデッキにセットしたか
		if(_deckView.isBehindDeck(dragCardPrefab, deckStructBase, out index)) {

			// マテリアルUnion専用カードのチェック
			bool isMaterialUnionExclusiveCard = cardModel.Cards.IsMaterialExclusiveCard(cardId);
			// Cards flagged as material-only can never become the base card.
			if (isMaterialUnionExclusiveCard) {
				// 警告を出す
				WarningDialog(TermDefinition.Instance.NotBaseCardSetMessage);
			} else {
				// ユニオン候補カードを取得
				IEnumerable<int> materialCardIds = GetCardIds();

				// レアリティソートで基準カードが変わる場合はフラグを立てる
				bool isOrderSortByRarity = _deckView.GetSortOrder().Type == SortConfig.SortType.Rarity;

				// デッキのカードの情報を切り替える
				_deckView.OverrideDeck(dragCardPrefab, deckStructBase[index], isOrderSortByRarity);
				// When the base card changes, the material ids read above are checked against the
				// new base. If the first material no longer fits a limit break, arousal or skill
				// limit break for this base, all materials are removed.
				_deckView.SetMasterCard(dragCardPrefab);

				// リミットブレイクの候補カードがセット候補から外されて場合のチェック
				if (materialCardIds.Count() > 0 && IsMismatchedLimitBreakWithMaterialOnlyCard(cardId, materialCardIds.First())) {
					RemoveMaterialCards();
				}

				// 覚醒の候補カードがセット候補から外されて場合のチェック
				if (materialCardIds.Count() > 0 && IsMismatchedArousalWithMaterialOnlyCard(cardId, materialCardIds.First())) {
					RemoveMaterialCards();
				}

				// スキルリミットブレイクの候補カードがセット候補から外されて場合のチェック
				if (materialCardIds.Count() > 0 && IsMismatchedSkillLimitBreakWithMaterialOnlyCard(cardId, materialCardIds.First())) {
					RemoveMaterialCards();
				}
			}

		} else if(GetBaseCard()!=null) {
			//素材デッキかつ、その場にカードが無ければ
			if (isRecommendUnion || _deckView.isBehindDeck(dragCardPrefab, new Vector3[] {deckStructMaterial[0].targetPos + new Vector3(30, 0, 0)}, out index, true)) {
				// 素材カード上限数チェック
				if(materialStack.Count >= materialStackSize - 1) {
					WarningDialog(string.Format(TermDefinition.Instance.CardUnionSetLimit, materialStackSize));
				} else if (cardModel.TroopQueue.CheckTraining(cardId)) { // 未帰還兵
					WarningDialog(TermDefinition.Instance.CardUnionSetTraining);
				} else if (cardModel.Cards.GetCardAndMaster(cardId).Card.ProtectFlg) {
					WarningDialog(TermDefinition.Instance.ProtectedCardWarningMessage);
				} else if(cardModel.Cards.GetById(cardId).DuelRegistered) {
					WarningDialog(TermDefinition.Instance.DuelUnionCardErrorMessage);
				} else if(cardModel.Cards.GetById(cardId).ChainDuelRegistered == true) {
					WarningDialog(TermDefinition.Instance.ChainDuelUnionCardErrorMessage);
				} else if (IsMismatchedLimitBreakWithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), cardId)) {
					// リミットブレイクの素材カードとしてのみ許可されたカードを通常ユニオンに利用しようとしたとき
					WarningDialog(TermDefinition.Instance.LimitBreakMismatchedMessage);
				} else if (IsMismatchedArousalWithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), cardId)) {
					// 覚醒のユニオン素材カードとしてのみ許可されたカードを通常ユニオンに利用しようとしたとき
					WarningDialog(TermDefinition.Instance.ArousalMismatchedMessage);
				} else if (IsMismatchedSkillLimitBreakWithMaterialOnlyCard(_deckView.GetCardId(GetBaseCard()), cardId)) {
					// スキルリミットブレイクの素材カードとしてのみ許可されたカードをユニオンに利用しようとしたとき
					WarningDialog(TermDefinition.Instance.SkillLimitBreakMismatchedMessage);
				}
				else {
					// The target slot for the dropped card, read before any check that may fill or
					// empty it.
					DeckView.DeckStruct deck = deckStructMaterial[index];
					CardMasterPair dragCardPair = cardModel.Cards.GetCardAndMaster(cardId);
					bool isUnionNormal = (_currentUnionType == UNION_TYPE.UNION_NORMAL);

					// Cards of the arousal-material type and the skill-limit-break-material type
					// may only be the only material in a normal union. CheckCardTypeOfMaterialCard
					// enforces this for both types.
					if(!CheckArousalMaterialCard(isUnionNormal, dragCardPair, index, deckStructMaterial)) {
						WarningDialog(TermDefinition.Instance.NotSetArousalMaterialCardMessage);
					} else if(!CheckCardTypeOfMaterialCard(isUnionNormal, dragCardPair, index, deckStructMaterial, CardCharacterMaster.CardTypeEnum.SkillLimitBreakUnionMaterial)) {
						WarningDialog(TermDefinition.Instance.NotSetSkillLimitBreakMaterialCardMessage);
					} else if(isUnionNormal && deck.gameObject != null && dragCardPair.Master.Rarity >= Rarity.Legend) {
						// 通常ユニオン、且つ素材スロットに素材が存在、且つドラッグしている素材がレジェンドレア場合
						WarningDialog(TermDefinition.Instance.UnionMultiLevelUpRarityWarningMessage);
					} else if(isUnionNormal && dragCardPair.Master.IsSkillUnionMaterial) {
						WarningDialog(TermDefinition.Instance.NotSetSkillUnionMaterialCardMessage);
					} else {
						// 現在の素材カード素材スタックへ移動させる
						if(isUnionNormal && deck.gameObject != null) {
							PushMaterialStack(deck.gameObject);
							deck.gameObject = null;
						}

						// 対象デッキにカードをセット
						_deckView.OverrideDeck(dragCardPrefab, deck);
						_deckView.SetMaterialCard(dragCardPrefab);
						// Recounted from the slot and stack, so the label matches after the push.
						SetMaterialCardCount(GetMaterialCardsNum());
					}
				}
			}
		}
		// ドラッグが終了したときに必ず呼ぶ処理
		_deckView.DragEnd();

		// ユニオン進行案内
		ShowUnionFeedBack();
	}
	
	/** 通常ユニオン時の特殊カード重複セット制限
	  *  ・パターン１：特殊カードは素材スロットが空の時のみ、かつ同種の特殊カードがセットされていなければOK
	  *  ・パターン２：スキル引継ぎ時はユニオン素材専用カードもOK
	 */
	bool CheckCardTypeOfMaterialCard(bool isUnionNormal, CardMasterPair dropCard, int index, DeckView.DeckStruct[] deckStructList, CardCharacterMaster.CardTypeEnum cardType) {
		// Returns false in a normal union in two cases: the dropped card is of cardType and the
		// slot is already filled, or any slot in deckStructList already holds a card of cardType.
		// With one material slot, this means a card of that type can enter only an empty slot, and
		// once it is there, no other card can push it onto the stack. On the skill-transfer tab it
		// always returns true.
		var dropCardType = (int)cardType;
		// The slot is read from deckStructMaterial by index, whatever array was passed as
		// deckStructList.
		var currentDeckStruct = deckStructMaterial[index];
		if (isUnionNormal) {
			if (dropCard.Master.CardType == dropCardType && currentDeckStruct.gameObject != null) {
				// 素材スロットに特殊カードを新規セット
				return false;
			}
			foreach (var deck in deckStructList) {
				if (deck.gameObject != null) {
					var adView = deck.gameObject.GetComponent<CardThumbnailView>();
					if (adView != null) {
						// Slot objects without a thumbnail view or a card id are skipped, so they
						// never block a drop.
						if (adView.CardId != null) {
							var setCardPair = cardModel.Cards.GetCardAndMaster(adView.CardId.Value);
							if (setCardPair != null) {
								if (setCardPair.Master.CardType == dropCardType) {
									// 特殊カードのセット済み
									return false;
								}
							}
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// The arousal case of the type check, with the arousal-material card type filled in.
	/// </summary>
	bool CheckArousalMaterialCard(bool isUnionNormal, CardMasterPair dropCard, int index, DeckView.DeckStruct[] deckStructList) {
		return CheckCardTypeOfMaterialCard(isUnionNormal, dropCard, index, deckStructList, CardCharacterMaster.CardTypeEnum.ArousalUnionMaterial);
	}

	/// <summary>
	/// セットした素材カードがリミットブレイク用の素材としてのみ利用できるカードか
	/// </summary>
	/// <returns><c>true</c>, if limit break material only card was ised, <c>false</c> otherwise.</returns>
	/// <param name="materialCardId">Material card identifier.</param>
	bool IsMismatchedLimitBreakWithMaterialOnlyCard(int baseCardId, int materialCardId) {
		// Skill-transfer unions never count as a mismatch. Only the normal tab asks the union
		// model.
		return _currentUnionType == UNION_TYPE.UNION_NORMAL &&
			GameModel.Current.Union.IsMismatchedLimitBreakWithMaterialOnlyCard(baseCardId, cardModel.Cards.GetCardAndMaster(materialCardId).Master);
	}
	
	bool IsMismatchedArousalWithMaterialOnlyCard(int baseCardId, int materialCardId) {
		return _currentUnionType == UNION_TYPE.UNION_NORMAL &&
			GameModel.Current.Union.IsMismatchedArousalWithMaterialOnlyCard(baseCardId, cardModel.Cards.GetCardAndMaster(materialCardId).Master);
	}

	bool IsMismatchedSkillLimitBreakWithMaterialOnlyCard(int baseCardId, int materialCardId) {
		return _currentUnionType == UNION_TYPE.UNION_NORMAL &&
			GameModel.Current.Union.IsMismatchedSkillLimitBreakWithMaterialOnlyCard(baseCardId, cardModel.Cards.GetCardAndMaster(materialCardId).Master);
	}

	/// <summary>
	/// Handles a card dragged out of a slot. If it is released over a slot of the same list, the
	/// deck view moves it there. Otherwise the card is taken out of the slot. With one-element
	/// lists, the only possible target is the same slot.
	/// </summary>
	void DropCardFromDeck(DeckView.DeckStruct[] deckStructList, int index, bool isBase) {
		int beSetIndex;
		var dropDeckStruct = deckStructList[index]; // ドロップしたカードのデッキ
		if(_deckView.isBehindDeck(dropDeckStruct.gameObject, deckStructList, out beSetIndex)) {
			// カード移動時のデッキチェンジ
			_deckView.ChangeDeck(deckStructList, index, beSetIndex, dropDeckStruct.gameObject.transform.position);
		} else {
			// Releasing the card away from every slot counts as removal, including any clearing of
			// materials that follows from it.
			RemoveDeck(dropDeckStruct, isBase);
		}
		_deckView.DragEnd(); // ドラッグが終了したときに必ず呼ぶ処理
	}

	/// <summary>
	/// Removes a card from a slot. Removing the base card also destroys every material. Removing
	/// the material card brings the newest stacked card into the slot, so the materials shrink by
	/// one instead of disappearing.
	/// </summary>
	void RemoveDeck(DeckView.DeckStruct deck, bool isBase) {
		if (isBase) {
			_deckView.RemoveMasterCard(deck.gameObject);
			// ベースカードを削除する場合は、素材スロットを初期化し、素材カードも解除する
			RemoveMaterialCards();
		} else {
			// For the material slot, the card is first marked as a material and then removed as
			// one, in this order, before the slot is cleared.
			_deckView.SetMaterialCard(deck.gameObject);
			_deckView.RemoveMaterialCard(deck.gameObject);
		}
		_deckView.RemoveCard(deck); // デッキからカードの除去
		// For the base slot, the stack has just been emptied by RemoveMaterialCards, so this pop
		// does nothing.
		PopMaterialStack(deck); // 素材スタック内のカード数を1減らす
		SetMaterialCardCount(GetMaterialCardsNum());

		ShowUnionFeedBack();
	}

	/// <summary>
	/// Destroys the slot's material card and every stacked card and hides all union feedback
	/// labels. Called on base removal, tab switches, conflicts with a new base card and after a
	/// union completes.
	/// </summary>
	void RemoveMaterialCards() {
		// 素材スロットを初期化する
		// 素材スタックにカードがある場合も解除する
		var deck = deckStructMaterial[0];
		if(deck != null) {
			// The slot's object is passed to DestroyCard whether or not the slot is filled.
			_deckView.DestroyCard(deck.gameObject);
		}

		ClearMaterialStack();

		HideUnionFeedBack();
	}

	/** 素材デッキ内のカード数を一つ増やし、増やす前のオブジェクトは見えないように隠す */
	void PushMaterialStack(GameObject gameObject) {
		// Each material card must have a child object named "Button". It is hidden while the card
		// is stacked, so only the slot card shows it. PopMaterialStack shows it again.
		UIButton deleteButton = gameObject.transform.FindChild("Button").GetComponent<UIButton>();
		deleteButton.Hide(true);
		materialStack.Push(gameObject);
		// The stack is laid out again after every change, so stacked cards stay fanned in stack
		// order.
		AdjustMaterialCardPosition(materialStack);
	}

	/**
	 * 素材スタック内に不正なデータが入っていた場合は削除する
	 */
	void RemoveMaterialStack() {
		// Finds the first stacked card whose id is no longer in the card model, destroys it and
		// lays the stack out again. The break means at most one such card is removed per call.
		foreach(GameObject cardObject in materialStack) {
			CardCharacter card = cardModel.Cards.GetById(_deckView.GetCardId(cardObject));
			// nullだったら削除
			if(card == null) {
				materialStack.Remove(cardObject);
				_deckView.DestroyCard(cardObject);
				AdjustMaterialCardPosition(materialStack);
				break; // 次のものはないと思われる
			}
		}
	}

	// 素材スタックから素材カードを取り出す
	GameObject PopMaterialStack(DeckView.DeckStruct deck) {
		GameObject obj = null;

		if(materialStack.Count > 0) {
			obj = materialStack.Pop();

			UIButton deleteButton = obj.transform.FindChild("Button").GetComponent<UIButton>();
			deleteButton.Hide(false);

			_deckView.ChangeDeckEx(obj, deck, deckPosMaterial);
			// The thumbnail is read from the slot's object after ChangeDeckEx, not from obj.
			CardThumbnailView cardThumbnailView = deck.gameObject.GetComponent<CardThumbnailView>();
			cardThumbnailView.SetOverlayColor(CardThumbnailViewBase.OverlayStatus.ENABLE);
			AdjustMaterialCardPosition(materialStack);
		}
		
		return obj;
	}

	/// <summary>
	/// Places stacked cards in the order the stack enumerates them. The first card sits at slot
	/// position + (5, 0, 1), the second at + (10, 0, 2), and so on.
	/// </summary>
	void AdjustMaterialCardPosition(RemovableStack<GameObject> materialStack) {
		float offsetX = materialStackOffsetX;
		foreach (GameObject obj in materialStack) {
			// 先頭のカードと重ねられたカードとの距離
			obj.transform.position = new Vector3(deckPosMaterial.x + offsetX, deckPosMaterial.y, deckPosMaterial.z + offsetX * materialStackOffsetZ );

			offsetX += materialStackOffsetX;
		}
	}

	// 素材スタック内のカードを破壊する
	void ClearMaterialStack() {
		// Pops and destroys every stacked card. The slot card is left for the caller.
		while(materialStack.Count > 0) {
			GameObject obj = materialStack.Pop();
			_deckView.DestroyCard(obj);
		}
	}

	bool isCardSet() {
		// True only when both slots are filled. The stack is not checked.
		return GetBaseCard()!=null && GetMaterialCard()!=null;
	}

	GameObject GetBaseCard() {
		return deckStructBase[0].gameObject;
	}

	GameObject GetMaterialCard() {
		return deckStructMaterial[0].gameObject;
	}

	IEnumerable<GameObject> GetMaterialCards() {
		// Builds a new list: the stack contents in reversed enumeration order, then the slot card
		// last. The slot entry can be null, which GetCardIds filters out.
		return new List<GameObject>(materialStack.Reverse()) { GetMaterialCard() };
	}

	/// <summary>
	/// Stacked cards count only when the slot is filled. Slot plus three stacked cards gives 4. An
	/// empty slot gives 0 even if cards remain stacked.
	/// </summary>
	int GetMaterialCardsNum() {
		int num = 0;
		if(GetMaterialCard() != null) {
			num = materialStack.Count + 1;
		}
		return num;
	}

	// 選択した素材カードに所持軍がいるかどうか
	bool isInPossessionTroops() {
		// Returns true as soon as any material card has one or more troops, and false when there
		// are no materials.
		foreach(int cardId in GetCardIds()) {
			CardCharacter card = cardModel.Cards.GetById(cardId);
			if(card.TroopCount > 0) {
				return true;
			}
		}
		return false;
	}

	// 共通でポップアップさせるだけのダイアログ
	void WarningDialog(string message) {
		// A one-button message dialog whose OK button only closes it. Used for every rejected
		// drop.
		GameModel.Current.ShowDialog(message, 
		                             new CommonDialogWindow.ButtonStruct(
										TermDefinition.Instance.Ok, (string f)=>{
											GameModel.Current.CloseDialog();
									}),
		                             null);
	}

	// 完了ボタン
    void OnPressReturn(ref POINTER_INFO ptr) {
        // Acts on release only. The user is asked to confirm leaving only when both a base and a
        // material card are set. Otherwise the screen goes back at once.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			if(isCardSet()) {
				// ベースカードと素材カードがセットされていたら戻るのを警告する
				GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.UnionSetCardWarningMessage, () => {
					// ダイアログでOKならユニオンの画面から戻る
					GameModel.Current.SceneChanger.Back();
				});

			} else {
				// キャンセル
				GameModel.Current.SceneChanger.Back();
			}
        }
    }
	
	 // ユニオン履歴へ遷移
	void OnPressHistory(ref POINTER_INFO ptr) {
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			GameModel.Current.SceneChanger.Change("UnionHistory");
		}
	}

	 // ユニオン結果へ遷移
	void OnPressLot(ref POINTER_INFO ptr) {
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			GameModel.Current.SceneChanger.Change("Lot");
		}
	}

	// デッキボタン
	// popして、Deckにchange
	void OnPressDeck(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			// Pops the current scene before changing to the deck scene, instead of pushing on top.
			GameModel.Current.SceneChanger.ChangeSceneAfterPop("Deck");
		}
	}

	// ソートボタン
	void OnPressSortButton(ref POINTER_INFO ptr) {
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			_deckView.CreateSortDialog(null);
		}
	}

	/** 素材カードおすすめボタン
	 * おすすめの素材カードリストを取得し、
	 * それを順次素材デッキにセットしていく。
	 */
	void OnPressRecommendMaterialsButton(ref POINTER_INFO ptr) {
		// Asks the union model for up to materialStackSize recommended cards for the list's base
		// card, given the current material ids. Each card gets a temporary thumbnail and goes
		// through SetCardInDeck with isRecommendUnion true. Every recommended card therefore
		// passes the same checks and warnings as a manual drop, and is then destroyed by Unity at
		// the end of the frame.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			List<CardCharacter> materialCardIds = GameModel.Current.Union.BuildRecommendCards(_deckView.CardList.ViewModel.BaseCard, materialStackSize, GetCardIds());
			// An empty recommendation shows a notice and places nothing.
			if (materialCardIds.Count == 0) {
				GameModel.Current.ShowOkDialog(TermDefinition.Instance.UnionCardNotFoundRecommend);
			} else {
				foreach(CardCharacter materialCard in materialCardIds) {
					CardViewModel cardVM = new CardViewModel(cardModel) {
						Card = materialCard,
						IsDeckSet = false
					};
					
					var cardThumbnailView = _deckView.CardList.CreateCardThumbnail();
					cardThumbnailView.SetData(cardVM);
					// Each call also ends the drag and refreshes the feedback labels, once per
					// recommended card.
					SetCardInDeck(cardThumbnailView.gameObject, true);
					UnityEngine.Object.Destroy(cardThumbnailView.gameObject);
				}
			}
		}
	}

	// ユニオンボタン
	void OnPressUnion(ref POINTER_INFO ptr) {
        // Acts on release only. Both slots and the per-frame base flag must be set. Otherwise a
        // not-set warning is shown.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			if(!isCardSet() || !isBaseCardSet) {
				GameModel.Current.ShowDialog(TermDefinition.Instance.UnionCardNotSetWarningMessage,
				                             new CommonDialogWindow.ButtonStruct(
												TermDefinition.Instance.Ok, (string f)=>{
													GameModel.Current.CloseDialog();
						}),
				                             null);
			} else {
				// ポイントが足りているか
				int useCP = GameModel.Current.User.UserPoint.Sp;
				int baseCardId = _deckView.GetCardId(GetBaseCard());
				// スキル引継ぎの場合には、通常ユニオンで必要なポイント算出に素材の枚数が入ってはならない
				// どの場合でも、参照しているカードのレアリティは変わらないので、問題はないと判断する
				int needCP = (_currentUnionType == UNION_TYPE.UNION_NORMAL) ? cardModel.Cards.GetUnionLevelUpCost(baseCardId) * GetMaterialCardsNum() : GameModel.Current.User.UnionSkillCost;
				
				IEnumerable<int> materialCardIds = GetCardIds();
				// 使うカードの名前の配列
				SetMaterialCardsNameList(materialCardIds);

				// 必要なポイントが足りているか
				if((_currentUnionType == UNION_TYPE.UNION_NORMAL) && (useCP - needCP) < 0) {
					GameModel.Current.ShowDialog(TermDefinition.Instance.PointIsNotEnough + "\n" + rareCardFontColor + string.Format(TermDefinition.Instance.NecessaryPoint, needCP, useCP), 
					                             new CommonDialogWindow.ButtonStruct(
												TermDefinition.Instance.Ok, (string f)=>{
													GameModel.Current.CloseDialog();
						}),
					                             null);
				} else {
					// ユニオン処理開始
					StartUnion();
				}
			}
		}
	}

	// ベースユニオンタブ
	void OnPressUnionLvUp(ref POINTER_INFO ptr) {
		// Switches to the normal tab. Materials are removed first, because the two modes accept
		// different materials and stack them differently.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			// カードユニオン
			_currentUnionType = UNION_TYPE.UNION_NORMAL;

			// 素材カードを削除
			RemoveMaterialCards();			

			// 表示するデッキの切り替え
			Utility.SetActiveRecursively(levelUpDeck, true);
			// Only this tab's deck is shown and the other is hidden. The base slot is untouched,
			// so the base card stays.
			Utility.SetActiveRecursively(addSkillDeck, false);

			// タブを切り替えたら素材枚数のフィードバックは一回リセット
			SetMaterialCardCount (0);	

			// フィードバックのポップアップを消す
			HideUnionFeedBack();
		}
	}

	// スキル引継ぎタブ
	void OnPressUnionAdd(ref POINTER_INFO ptr) {
		// Switches to the skill-transfer tab. This mode has no stacking and accepts a single
		// material.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) {
			// スキル引継ぎユニオン
			_currentUnionType = UNION_TYPE.UNION_ADD;

			// 素材カードを削除
			RemoveMaterialCards();			

			// 表示するデッキの切り替え
			Utility.SetActiveRecursively(levelUpDeck, false);
			Utility.SetActiveRecursively(addSkillDeck, true);

			// タブを切り替えたら素材枚数のフィードバックは一回リセット
			SetMaterialCardCount (0);		
			
			// フィードバックのポップアップを消す
			HideUnionFeedBack();
		}
	}

	// ユニオン時の進行案内
	void SetDeckNavigation() {
		// Runs every frame from Update. It decides which hint balloon to show and, while no base
		// card is set, keeps the stack and count label empty.
		bool isBaseTab = _currentUnionType == UNION_TYPE.UNION_NORMAL;

		if(!isBaseCardSet) {
			// The stack is cleared directly, without DestroyCard, whenever the base slot is empty.
			materialStack.Clear ();
			SetMaterialCardCount (0);	
			// 吹き出し
			navigationBalloon.Show(TermDefinition.Instance.DragHereToBaseCard, deckPosBase, false);
		} else {
			// 現在のタブのデッキを表示する
			if(isBaseTab) {
				// Only the current tab's deck is turned on here. Hiding the other one is left to
				// the tab buttons.
				Utility.SetActiveRecursively(levelUpDeck, true);
			} else {
				Utility.SetActiveRecursively(addSkillDeck, true);
			}

			if(GetMaterialCardsNum() > 0) {
				// ナビゲーション非表示
				navigationBalloon.Hide();
			} else {
				// 吹き出し
				navigationBalloon.Show(TermDefinition.Instance.DragHereToMaterialCard, deckPosMaterial, isBaseTab && !GameModel.Current.User.IsTutorial);
			}
		}
	}

	// ユニオン処理開始
	void StartUnion() {
		// A normal union first checks for skill-limit-break materials. If there are some, the user
		// picks a skill, or gets an error when the base has no skill that can be limit-broken.
		// Otherwise the normal confirmation opens. The skill-transfer tab goes straight to the
		// skill choice.
		if(_currentUnionType == UNION_TYPE.UNION_NORMAL) {
			// 基礎ユニオン
			int baseCardId = _deckView.GetCardId(GetBaseCard());
			CardMasterPair pair = cardModel.Cards.GetCardAndMaster(baseCardId);
			CardCharacter card = pair.Card;
			
			if (IsSetSkillLimitBreakMaterial()) {
				// スキルリミットブレイク
				if (card.HasSkillThatCanLimitBreak()) {
					// 素材カードにスキルリミットブレイクのカードがあり、ベースカードにスキルリミットブレイク対象のスキルがある場合
					ShowSelectLimitBreakSkillPanel();
				} else {
					// 素材カードにスキルリミットブレイクのカードがあり、ベースカードにスキルリミットブレイク対象のスキルが無い場合
					GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.SkillLimitBreakMismatchedMessage);
				}
			} else {
				// ユニオン実行
				ExecNormalUnionDialogWindow();
			}
			
		} else {
			// スキル引き継ぎ
			SelectSkillDialogWindow();
		}
	}

	/// <summary>
	/// 選択した素材にスキルリミットブレイク用のカードが含まれているかどうかチェックする
	/// </summary>
	/// <returns><c>true</c>, if set skill limit break material was ised, <c>false</c> otherwise.</returns>
	bool IsSetSkillLimitBreakMaterial() {
		IEnumerable<int> materialCardIds = GetCardIds();
		// True if any current material's master card type equals the constant 5.
		return materialCardIds.Any(id => cardModel.Cards.GetCardAndMaster(id).Master.CardType == 5);
	}


	/** スキル引き継ぎユニオン確認ダイアログ */
	void SelectSkillDialogWindow() {
		// 基軸カードのIDを取得
		int baseCardId = _deckView.GetCardId(GetBaseCard());
		// ユニオン素材カードIDを取得
		int materialCardId = _deckView.GetCardId(GetMaterialCard());

		// ベースカードとユニオンカードの情報取得
		CardCharacter baseCard = cardModel.Cards.GetById(baseCardId);
		CardCharacter materialCard = cardModel.Cards.GetById(materialCardId);

		// スキル数が4になるなら実行ダイアログを出さない
		if(4 <= baseCard.Skill.Count) {
			// A base card with four or more skills cannot take another, so the flow stops before
			// any candidate skills are fetched.
			string text = string.Format(TermDefinition.Instance.CannotUnionSkillsNumMax, 4);
			GameModel.Current.ShowOkDialog(text);
			return;
		}
		
		// 引き継げるスキルリストを取得
		List<AddSkill> addSkillList = GameModel.Current.Union.GetOddsAddSkill(baseCard, materialCard);

		// When the union model offers no transferable skill for this pair, the flow ends with a
		// notice.
		if(addSkillList.Count == 0) {
			// 引き継げるスキルがなければ終りのダイアログ
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.CannotUnionSkillsNoCandidate);
			return;
		}

		List<SkillSelectDialogWindow.ButtonStruct> buttonList = new List<SkillSelectDialogWindow.ButtonStruct>();

		// One button per candidate skill, labelled with the skill name and its success chance as a
		// percentage. Pressing it opens the payment dialog for that skill.
		foreach(var addSkill in addSkillList) {
			SkillMaster skillMst = GameModel.Current.Master.GetSkillMaster(addSkill.SkillId);
			
			AddSkill currentAddSkill = addSkill; // c#5以前のforeachのスコープの関係でクロージャ内で参照されないようにする

			// 引継げるスキルボタンを取得
			buttonList.Add(new SkillSelectDialogWindow.ButtonStruct(
				skillMst.SkillName,
				() => {
					PaymentAddUnionDialogWindow(baseCardId, materialCardId, skillMst, currentAddSkill);
				},
				skillMst,
				addSkill.Probability.ToString() + "%"));
		}

		// スキル引き継ぎ確認ダイアログを作る
		SkillSelectDialogWindow dialog = skillSelectDailogGameObject.GetComponent<SkillSelectDialogWindow>();
		dialog.SetDialogData(TermDefinition.Instance.UnionSelectTheSkillMessage,
							buttonList.ToArray(),
							new SkillSelectDialogWindow.ButtonStruct(TermDefinition.Instance.Close, () => {
									uiPanelManager.Dismiss();
							}, null, string.Empty));

		uiPanelManager.BringIn(uiSkillSelectDialogPanel);
	}


	/** スキル引き継ぎ支払い確認ダイアログ */
	void PaymentAddUnionDialogWindow(int baseCardId, int materialCardId, SkillMaster skillMst, AddSkill addSkill) {
		// Runs each time the payment dialog opens, including when the confirmation's back button
		// reopens it. A base card that already has an active skill cannot take a second active
		// skill.
		CardCharacter baseCard = cardModel.Cards.GetById(baseCardId);

		if(baseCard.HasActiveSkill() 
		   && skillMst.getSkillType () == SkillMaster.SkillTypeOptions.Active) {
			// アクティブスキルを複数持とうとしていたら終り
			GameModel.Current.ShowDialog(TermDefinition.Instance.AlreadyAddActiveSkillMessage,
				                             new CommonDialogWindow.ButtonStruct(
												TermDefinition.Instance.Close, (string f)=>{
													GameModel.Current.CloseDialog();
										}),
				                             null);
			return;
		}

		PaymentDialogWindow dialog = paymentDailogGameObject.GetComponent<PaymentDialogWindow>();
		dialog.SetCardModel(cardModel);
		dialog.SetExecButtonEnable(true);
		dialog.SetPaymentButtonEnable(true);

		// CPコインの課金アイテム情報を取得
		ChargeItemMaster chargeItem = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_LEARN_SKILL);
		// 有効なCPコインだった場合、CP用のボタンを追加する
		CommonDialogWindow.ButtonStruct paymentButtonCPStruct = null;
		// The CP payment button exists only when the charge item is found and on sale. Otherwise
		// null is passed and the dialog gets no CP option.
		if(chargeItem != null && chargeItem.IsSold) {
			paymentButtonCPStruct = new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.UnionPointSelectionPayment, (string f)=>{
					// CPでの支払い
					useCoinType = COIN_TYPE.COIN_CP;
					// 所持しているCPをチェック
					CapitalCheckAddUnionDialogWindow(baseCardId, materialCardId, skillMst, addSkill);
				}); 
		}

		// Both payment buttons set useCoinType before checking the balance. The later
		// confirmation, the probability shown and the request all read that field.
		dialog.SetDialogData(baseCardId, materialCardId, skillMst, addSkill,
						     new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.UnionPointSelectionSP, (string f)=>{
									useCoinType = COIN_TYPE.COIN_SP;
									CapitalCheckAddUnionDialogWindow(baseCardId, materialCardId, skillMst, addSkill);
							}),
						     paymentButtonCPStruct, // なければnullが入っている
						     new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back, (string f)=>{
										// Back reopens the skill-choice panel built earlier,
										// without building it again.
										uiPanelManager.BringIn(uiSkillSelectDialogPanel);
						}));

		uiPanelManager.BringIn(uiPaymentDialogPanel);
	}

	/// <summary>
	/// True when the card's ability master exists and its rank is at least 5. A missing ability
	/// master gives false.
	/// </summary>
	public bool CheckHighAbilityRank(int cardId) {
		const int MIN_ABILITY_RANK_FOR_SKILL_LIMIT_BREAK = 5;

		CardMasterPair pair = cardModel.Cards.GetCardAndMaster(cardId);
		var abilityMaster = GameModel.Current.Master.GetAbilityMaster(pair.Card.AbilityId);
		if (abilityMaster != null && abilityMaster.AbilityRank >= MIN_ABILITY_RANK_FOR_SKILL_LIMIT_BREAK) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// スキル選択パネルを表示する
	/// </summary>
	void ShowSelectLimitBreakSkillPanel() {
		// Shows the skill-choice panel for the base card. The chosen skill id is passed to
		// ExecSkillLimitBreak.
		SelectLimitBreakSkillPanel panel = selectLimitBreakSkillPanel.GetComponent<SelectLimitBreakSkillPanel>();
		UIBistateInteractivePanel uiPanel = selectLimitBreakSkillPanel.GetComponent<UIBistateInteractivePanel>();

		uiPanelManager.BringIn(uiPanel);
		
		int baseCardId = _deckView.GetCardId(GetBaseCard());
		CardMasterPair baseCardPair = cardModel.Cards.GetCardAndMaster(baseCardId);
		
		panel.ShowPanel(baseCardPair.Card, ExecSkillLimitBreak);
	}
	
	/// <summary>
	/// スキルリミットブレイクユニオンの実行
	/// </summary>
	/// <param name="skillId">Skill identifier.</param>
	void ExecSkillLimitBreak(int skillId) {
		SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(skillId);
		UnionAnimationView view = unionAnimationPanel.GetComponent<UnionAnimationView>();
		
		int baseCardId = _deckView.GetCardId(GetBaseCard());
		IEnumerable<int> materials = GetCardIds();
		
		uiPanelManager.BringIn(unionAnimationPanel.GetComponent<UIBistateInteractivePanel>());
		view.SetData(cardModel, baseCardId, materials, skillId);

		// The base card state is kept before the request so the result window can compare it with
		// the state afterwards.
		beforeCard = cardModel.Cards.GetCardAndMaster(baseCardId).Card;

		// Only the first material id is sent with the chosen skill.
		cardModel.UnionLimitBreakSkill(skillId, baseCardId, materials.ToArray()[0]).OnComplete(t => {
			// On error, the animation is stopped and the panels are dismissed. Materials and the
			// card list are left as they were.
			if(t.Error != null) {
				view.FinishAnimation();
				uiPanelManager.Dismiss();
				return;
			}
			// The result dialog opens only when the animation callback runs. The materials are
			// cleared and the list is refreshed right after the animation starts, without waiting
			// for it to finish.
			view.StartSkillLimitBreakAnimation(t.Result.Card, () => {
				uiPanelManager.Dismiss();
				CompleteAddUnionNormalDialog(t.Result.HelpMessage, t.Result.Card, string.Format(TermDefinition.Instance.SkillLimitBreakTipsMesasge, skillMaster.SkillName));
			});
			RemoveMaterialCards();
			_deckView.UpdateCardList();
		});
	}
	
	// 基礎ユニオン確認ダイアログ
	void ExecNormalUnionDialogWindow() {
		// ベースカードとマテリアルカードのIDを取得
		int baseCardId = _deckView.GetCardId(GetBaseCard());
		IEnumerable<int> materialCardIds = GetCardIds();
		
		// ベースカードと素材カードの情報を取得
		CardMasterPair pair = cardModel.Cards.GetCardAndMaster(baseCardId);

		// ラベルに入れる文言
		string message = string.Empty;

		// レア以上のレアリティとユニオン済みを素材枠に入れている場合
		if(cardModel.CheckRarity(materialCardIds, Rarity.Rare) || cardModel.CheckUnion(materialCardIds)) {
			message = TermDefinition.Instance.UnionRarityLevelWarningMessage + "\n";
		}
		// 限界突破をしたらパラメータ総和を越えて増加する
		if(cardModel.CheckLimitParameter(baseCardId)) {
			message += TermDefinition.Instance.UnionMultiLevelUpMaxParameterWarningMessage;
		}
		
		GeneralUnionWindow dialog = unionWindowGameObject.GetComponent<GeneralUnionWindow>();
		// パネルマネージャに、こちらのバーを表示するように指示
		UIBistateInteractivePanel uiPanel = unionWindowGameObject.GetComponent<UIBistateInteractivePanel>();
		uiPanelManager.BringIn(uiPanel);

		// Decided once, when the dialog opens. The execute callback uses this value to pick
		// arousal or a normal level-up.
		bool isArousal = GameModel.Current.Union.CheckArousal(baseCardId, materialCardIds);

		dialog.ShowDialog(cardModel,
							baseCardId,
							materialCardIds,
							message, 
							isArousal,
							(actionMessage, rs) => { // 完了処理
								CompleteAddUnionNormalDialog(actionMessage, rs);
							},
							() => { // 実行処理
								if (isArousal) {
									ExecArousal(baseCardId, materialCardIds);
								} else {
									ExecNormalUnion(baseCardId, materialCardIds);
								}
							});

		// The result window compares against this saved base card state.
		beforeCard = pair.Card;
	}

	// 所持ポイントの確認
	void CapitalCheckAddUnionDialogWindow(int baseCardId, int materialCardId, SkillMaster skillMst, AddSkill addSkill) {
		// CP payment compares the charge item's price with the CP balance. SP payment compares the
		// flat skill cost with the SP balance.
		int needCP;
		int useCP;
		string message;
		// コインタイプごとに必要ポイントと所持ポイントを取得
		if(useCoinType == COIN_TYPE.COIN_CP) {
			// CPコインの場合
			ChargeItemMaster chargeItem = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_LEARN_SKILL);
			needCP = chargeItem.Price;
			useCP = GameModel.Current.User.UserPoint.Cp;
			message = TermDefinition.Instance.NecessaryCPoint;

		} else {
			// SPポイントの場合
			needCP = GameModel.Current.User.UnionSkillCost;
			useCP = GameModel.Current.User.UserPoint.Sp;
			message = TermDefinition.Instance.NecessaryPoint;
		}
		if(useCP < needCP) {
			// ポイントが足りていないときはダイアログ表示
			if(useCoinType == COIN_TYPE.COIN_CP) {
				// A CP shortage opens the shop's not-enough-CP popup. An SP shortage shows a plain
				// dialog with the required and current points.
				GameModel.Current.ShopNotEnoughCPPopup(needCP);
			} else {
				GameModel.Current.ShowDialog(TermDefinition.Instance.PointIsNotEnough + "\n" + rareCardFontColor + string.Format(message, needCP, useCP),
				                             new CommonDialogWindow.ButtonStruct(
													TermDefinition.Instance.Ok, (string f)=>{
													GameModel.Current.CloseDialog();
											}),
				                             null);
			}
		} else {
			// ユニオン確認ダイアログの起動
			ConfirmAddUnionDialogWindow(baseCardId, materialCardId, skillMst, addSkill);
		}
	}


	// ユニオン確認画面
	void ConfirmAddUnionDialogWindow(int baseCardId, int materialCardId, SkillMaster skillMst, AddSkill addSkill) {
		string message = string.Empty;
		string needPMessage = string.Empty;

		if(useCoinType == COIN_TYPE.COIN_CP) {
			// 成功確率を変更する
			double paymentUPProbability = GetPaymentProbability(addSkill.Probability);
			ChargeItemMaster chargeItem = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_LEARN_SKILL);
			message = string.Format( TermDefinition.Instance.UnionAddSkillCPChance, paymentUPProbability);
			needPMessage = string.Format(TermDefinition.Instance.NecessaryCPoint, chargeItem.Price, GameModel.Current.User.UserPoint.Cp);
		} else {
			message = string.Format( TermDefinition.Instance.UnionAddSkillSPChance, addSkill.Probability);
			needPMessage = string.Format(TermDefinition.Instance.NecessaryPoint, GameModel.Current.User.UnionSkillCost, GameModel.Current.User.UserPoint.Sp);
		}
		// メッセージの先頭に入れる素材カード
		string useCards = GetMaterialCardNameList(TermDefinition.Instance.UseAsMaterial);
		useCards += string.Format(TermDefinition.Instance.UnionAddSkillStartChallenge, skillMst.SkillName);
		
		GameModel.Current.ShowDialog(useCards + "\n\n" + message + "\n\n" + rareCardFontColor + needPMessage, 
		                               new CommonDialogWindow.ButtonStruct(
									TermDefinition.Instance.Submit, (string f)=>{
										GameModel.Current.CloseDialog();
										// スキル選択を表示するパネルを閉じる
										uiPanelManager.Dismiss();
										UnionWarningWindow materialWarning = unionWarningObject.GetComponent<UnionWarningWindow>();
										materialWarning.ShowDialog(cardModel, baseCardId, new int[] {materialCardId}, delegate { 
											// ユニオン確認の画面を実行
											// ユニオン実行
											ExecAddUnion(skillMst.SkillId);
										});
									}),
		                               new CommonDialogWindow.ButtonStruct(
									TermDefinition.Instance.Back, (string f)=>{
										GameModel.Current.CloseDialog();
										// 前の画面に戻る (ユニオン前の確認ダイアログを開く)
										PaymentAddUnionDialogWindow(baseCardId, materialCardId, skillMst, addSkill);
								}));
	}

	/**
	 * ユニオン実行メソッド
	 */
	void ExecNormalUnion(int baseCardId, IEnumerable<int> materialCardIds) {
		var view = unionAnimationPanel.GetComponent<UnionAnimationView>();		
		uiPanelManager.BringIn(unionAnimationPanel.GetComponent<UIBistateInteractivePanel>());
		// A null skill id tells the animation view that this is not a skill limit break.
		view.SetData(cardModel, baseCardId, materialCardIds, null);
		_ExecNormalUnion(baseCardId, materialCardIds, (res) => {
				view.StartAnimation(res.Card, () => {
					uiPanelManager.Dismiss();				
					CompleteAddUnionNormalDialog(res.HelpMessage, res.Card);
				});
				// Materials are cleared and the list refreshed as soon as the request succeeds,
				// while the animation is still playing.
				RemoveMaterialCards();		
				_deckView.UpdateCardList();
			}, () => { 
				view.FinishAnimation();
				uiPanelManager.Dismiss();
			});
	}
	
	void ExecArousal(int baseCardId, IEnumerable<int> materialCardIds) {
		// The base card number is read before the request, so the effect can show both the old
		// number and the new one from the result.
		int baseCardNumber = cardModel.Cards.GetCardAndMaster(baseCardId).Card.CardNumber;
		_ExecNormalUnion(baseCardId, materialCardIds, (res) => {
			arousalEffectView.Open();
			arousalEffectView.StartAnimation(baseCardNumber, res.Card.CardNumber, () => {
				CompleteAddUnionNormalDialog(res.HelpMessage, res.Card);
			});
			RemoveMaterialCards();		
			_deckView.UpdateCardList();
		}, () => {
			arousalEffectView.Close();
		});
	}
	
	/// <summary>
	/// Shared request for normal and arousal unions. The caller supplies the success and error
	/// handlers. The payment flag comes from useCoinType at the moment of the call.
	/// </summary>
	void _ExecNormalUnion(int baseCardId, IEnumerable<int> materialCardIds, Action<UnionLevelUpResponse> onSuccess, Action onError) {
		bool isPayByCP = useCoinType == COIN_TYPE.COIN_CP;
		cardModel.UnionLevelUp(baseCardId, materialCardIds, isPayByCP).OnComplete(t => {
			if(t.Error == null) {
				onSuccess(t.Result);
			} else {
				onError();
			}
		});
	}

	/** ユニオン通信処理 */
	void ExecAddUnion(int skillNo) {
		// The card ids are read again from the slots when the request is sent, not taken from the
		// dialog parameters.
		int baseCardId = _deckView.GetCardId(GetBaseCard());
		int materialCardId = _deckView.GetCardId(GetMaterialCard());

		int skillId = skillNo;
		bool isPayByCP = useCoinType == COIN_TYPE.COIN_CP;

		// Only a success handler is given. It shows the result, then destroys the materials and
		// refreshes the list.
		cardModel.UnionAddSkill(
			baseCardId,
			materialCardId,
			skillId,
			isPayByCP,
			res => {
				CompleteAddUnionSkillDialog(res, GameModel.Current.Master.GetSkillMaster(skillId).SkillName);
				RemoveMaterialCards();
				_deckView.UpdateCardList();
			}
		);
	}

	/// <summary>
	/// Maps the result type to its heading. Any other value gives an empty heading. The normal
	/// colour is always appended, so the text after it goes back to the default colour.
	/// </summary>
	string GetCompleteMessage(CardSet.UnionResultType resultType) {
		string message = string.Empty;
		switch(resultType) {
		case CardSet.UnionResultType.Failure:
			message+=TermDefinition.Instance.UnionFailureMessage;
			break;
		case CardSet.UnionResultType.Success:
			message+=TermDefinition.Instance.UnionSuccessMessage;
			break;
		case CardSet.UnionResultType.GreatSuccess:
			message+=TermDefinition.Instance.UnionGreatSuccessMessage;
			break;
		}
        
		return message + normalFontColor;	
	}

	// スキル引き継ぎの完了ダイアログを作る
	void CompleteAddUnionSkillDialog(UnionAddSkillResponse res, string skillName) {
		// ResultType is cast to the union result enum and used both for the heading and for the
		// per-skill message below.
		string resultMessage = GetCompleteMessage((CardSet.UnionResultType)res.ResultType) + "\n";
		
        resultMessage += " [" + skillName + "] ";
		switch((CardSet.UnionResultType)res.ResultType) {
		case CardSet.UnionResultType.Failure:
			resultMessage+=TermDefinition.Instance.UnionAddSkillFailureMessage;
			break;
		case CardSet.UnionResultType.Success:
			resultMessage+=TermDefinition.Instance.UnionAddSkillSuccessMessage;
			break;
		case CardSet.UnionResultType.GreatSuccess:
			resultMessage+=TermDefinition.Instance.UnionAddSkillGreatSuccessMessage;
			break;
		}
        
		// Lists the cards consumed, using the names saved when the union button was pressed.
		string materialWasDeleted = GetMaterialCardNameList(TermDefinition.Instance.WasDeleted);
		
		GameModel.Current.ShowDialog(resultMessage + "\n" + materialWasDeleted + "\n" + res.HelpMessage,
		                             new CommonDialogWindow.ButtonStruct(
										TermDefinition.Instance.Ok, (string f)=>{
											GameModel.Current.CloseDialog();
									}),
		                             null);

		// カード表示を更新
		_deckView.UpdateDeckView();
	}
	
	// ユニオン結果ダイアログを出す
	void CompleteAddUnionNormalDialog(string helpMessage, CardCharacter card) {
		// Adds the union-complete text in the normal colour as the result line.
		CompleteAddUnionNormalDialog(helpMessage, card, "[#24162A]" + TermDefinition.Instance.UnionComplete);
	}

	void CompleteAddUnionNormalDialog(string helpMessage, CardCharacter card, string unionResultMessage) {
		UnionResultWindow dialog = unionResultWindowGameObject.GetComponent<UnionResultWindow>();
		// パネルマネージャに、こちらのバーを表示するように指示
		UIBistateInteractivePanel uiPanel = unionResultWindowGameObject.GetComponent<UIBistateInteractivePanel>();
		uiPanelManager.BringIn(uiPanel);
		
		// Uses the saved pre-union card state and the material masters collected in OnPressUnion
		// to show the changes.
		dialog.ShowDialog(beforeCard, helpMessage, materialCardMasterLists, card, "[#24162A]" + unionResultMessage);

		// カードリストの更新とかの方向で
		_deckView.UpdateDeckView();

		// The material count label is reset because the materials were used up.
		SetMaterialCardCount (0);	
	}

	/////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////

	// 変化を比べて結果を詰める
	string StatusFormat(string name, double before, double after, bool isDouble) {
		// Builds one status line from the format "{0:s}  {1}→{2}(+{3})", with the RightArrow term
		// as the arrow. Whole values use f0 and fractional values use f1. For example, HP 100 to
		// 120 gives "HP  100→120(+20)", and Move 1.5 to 2.0 with isDouble gives "1.5→2.0(+0.5)".
		// Each value is followed by the normal colour markup.
		double diff = after - before;

		string strType = (isDouble) ? "f1" : "f0";

		string strBefore = "{1:" + strType + "}";
		string strAfter = "{2:" + strType + "}";

		string strDiff = "(+{3:" + strType + "})";

		strBefore += normalFontColor;
		strAfter += normalFontColor;

		// 現在の数値→ユニオン後の数値(スキルレベルの場合はPt・合計Pt)
		string statusChanges = "{0:s}  " + strBefore + TermDefinition.Instance.RightArrow + strAfter + strDiff + "\n";

		return string.Format(statusChanges, name, before, after, diff);	
	}
	
	// ユニオン完了ダイアログ(通常ユニオン)
	void CompleteNormalUnionDetailDialog(CardMasterPair pair) {
		string headerMessage = string.Format(TermDefinition.Instance.UnionLevelUpCardStatusMessage, pair.Master.CharacterName) + "\n";
		string statusChanges = string.Empty;

		// Only Move uses one decimal place. The other stats are shown as whole numbers.
		statusChanges += StatusFormat(pair.Card.CombatPowerName, beforeCard.BaseCombatPower, pair.Card.BaseCombatPower, false);
		statusChanges += StatusFormat(pair.Card.MaxHpName, beforeCard.MaxHp, pair.Card.MaxHp, false);
		statusChanges += StatusFormat(pair.Card.MaxMpName, beforeCard.MaxMp, pair.Card.MaxMp, false);
		statusChanges += StatusFormat(pair.Card.AttackName, beforeCard.Attack, pair.Card.Attack, false);
		statusChanges += StatusFormat(pair.Card.SpeedName, beforeCard.Speed, pair.Card.Speed, false);
		statusChanges += StatusFormat(pair.Card.MoveName, beforeCard.Move, pair.Card.Move, true);
		statusChanges += StatusFormat(pair.Card.DestroyName, beforeCard.Destroy, pair.Card.Destroy, false);
		string skillStr = string.Empty;
		// Pairs skills by index over the saved card's skills, so the updated card must have at
		// least as many skills.
		for(int i = 0; i < beforeCard.Skill.Count; ++i) {
			Skill beSkill = beforeCard.Skill[i];
			Skill afSkill = pair.Card.Skill[i];
			
			// スキルLvが変更されているフラグ
			bool isSkillLevelChanged = (afSkill.SkillLevel != beSkill.SkillLevel);
			
			string skillStatusStr = string.Empty;
			skillStatusStr += GameModel.Current.Master.GetSkillMaster(beSkill.SkillId).SkillName;
			// 増加分を表示
			skillStatusStr += "  Exp +" + (afSkill.SkillExp - beSkill.SkillExp).ToString();
			skillStatusStr += "  Lv. ";
			if(isSkillLevelChanged) {
				skillStatusStr += beSkill.SkillLevel + TermDefinition.Instance.RightArrow;
			}
			skillStatusStr += afSkill.SkillLevel.ToString();
			// A skill whose level changed is shown in the highlight colour with old→new level.
			// Otherwise only the current level is shown. The experience gained is shown either
			// way.
			skillStr += isSkillLevelChanged ? rareCardFontColor + skillStatusStr + normalFontColor : skillStatusStr;
			skillStr += "\n";
		}
		
		GameModel.Current.ShowDialog(headerMessage + "\n" + statusChanges + "\n" + skillStr,
		                             new CommonDialogWindow.ButtonStruct(
										TermDefinition.Instance.Ok, (string f)=>{
											GameModel.Current.CloseDialog();
									}),
		                             null);

		// カード表示を更新
		_deckView.UpdateDeckView();
	}

	/** おまかせステータスターミナル用
	  * 素材で部隊が組まれていたときに引数で渡された
	  * カード一覧リストを基に軍団素材のリストを作って返す */
	string GetMaterialCardsNameAndTroopList(IEnumerable<int> materialCardIds) {
		string message = string.Empty;

		// Lists only the materials that have one or more troops. Rare-or-higher names are
		// coloured. An input with no such cards gives an empty string.
		foreach (int materialCardId in materialCardIds) {
			CardMasterPair pair = cardModel.Cards.GetCardAndMaster(materialCardId);
			if(pair.Card.TroopCount > 0) {
				string name = pair.Master.CharacterName;
				if(pair.Master.Rarity >= Rarity.Rare) {
					name = rareCardFontColor + name + normalFontColor;
				}
				message += "[" + name + "] " + pair.Card.TroopCount + TermDefinition.Instance.CardTroopCount + "\n";
			}
		}
		return message;
	}
	// 素材カード名の一覧に文言を付けて返す
	string GetMaterialCardNameList(string str) {
		string message = string.Empty;

		foreach (string materialCardName in materialCardsName) {
			message += "[" + materialCardName + "] " + str + "\n";
		}

		return message;
	}

	// 使用カードの名前を順次加えていく
	void SetMaterialCardsNameList(IEnumerable<int> materialCardIds) {
		// Both buffers are cleared first, so they always describe only the most recent union
		// attempt.
		materialCardsName.Clear();
		materialCardMasterLists.Clear();

		foreach (int materialCardId in materialCardIds) {
			CardMasterPair pair = cardModel.Cards.GetCardAndMaster(materialCardId);
			string name = pair.Master.CharacterName;
			if(pair.Master.Rarity >= Rarity.Rare) {
				name = rareCardFontColor + name+ normalFontColor;
			}
			materialCardsName.Add(name);
			materialCardMasterLists.Add(pair.Master);
		}
	}

	public double GetPaymentProbability (double probability) {
		// The user's bonus percentage scales the base chance. For 40% with a 50 bonus, 40 +
		// 40·50·0.01 = 60. For 80% with the same bonus, the result 120 is capped at 100.
		double rate = probability + probability * GameModel.Current.User.UnionProbabilityCharge * 0.01;
		if (100 < rate) {
			rate = 100;	// 成功率最大100%ガード
		}
		return rate;
	}

	// 素材カードの枚数を表示
	void SetMaterialCardCount(int num) {
		// Shows the material term, then the count out of MaxMaterialCards, for example "3/10".
		materialCardNumText.Text = TermDefinition.Instance.Material + " " + num.ToString () + "/" + MaxMaterialCards;
	}

	// ポップアップでユニオン反映時の進行フィードバック
	void ShowUnionFeedBack() {
		GameObject baseCardObject = GetBaseCard();
		// ベースカードが存在していたら
		if(baseCardObject != null) {
			int baseCardId = _deckView.GetCardId(baseCardObject);
			IEnumerable<int> materialCardIds = GetCardIds();

			HideUnionFeedBack();
			
			// 強化ユニオン時
			if(_currentUnionType == UNION_TYPE.UNION_NORMAL && baseCardObject != null) {
				bool isLimitBreak = GameModel.Current.Union.CheckLimitBreak(baseCardId, materialCardIds, false);
				bool isArousal = GameModel.Current.Union.CheckArousal(baseCardId, materialCardIds);
				// True only when a skill-limit-break material is set and the base card has a skill
				// that can be limit-broken.
				bool isSkillLimitBreak = IsSetSkillLimitBreakMaterial() && cardModel.Cards.GetCardAndMaster(baseCardId).Card.HasSkillThatCanLimitBreak();
				if(isLimitBreak) {
					LimitBreakFeedBack(baseCardId, materialCardIds);
				} else if(isArousal) {
					ArousalFeedBack(baseCardId, materialCardIds);
				} else if(isSkillLimitBreak) {
					Utility.SetActiveRecursively(skillLimitBreakLabel, true);
				}
			}
		}
	}

	// リミットブレイクのフィードバックを表示
	void LimitBreakFeedBack(int baseCardId, IEnumerable<int> materialCardIds) {
		// When the limit break is possible, the limit-break label is shown. Otherwise the popup
		// balloon shows the invalid-limit-break message in red.
		bool isPossibleLimit = GameModel.Current.Union.IsLimitBreakMaxValid(baseCardId, materialCardIds) == UnionModel.LimitBreakability.Possible;
		// ※ リミットブレイク可能
		if(isPossibleLimit) {
			// リミットブレイクラベルは常に出す
			Utility.SetActiveRecursively(limitBreakLabel, true);
		} else {
			// リミットブレイク不可の文言は上限突破している時だけ出す
			Utility.SetActiveRecursively(popupBalloon, true);
            var text = popupBalloon.GetComponentInChildren<SpriteText>();
            if (text != null) {
                text.Text = "[#FF3C3C]" + TermDefinition.Instance.LimitBreakInvalidMessage;
            }
		}
	}

	// 覚醒のフィードバックを表示
	void ArousalFeedBack(int baseCardId, IEnumerable<int> materialCardIds) {
		// Checks arousal again with the same ids, and shows the arousal label only when it holds.
		bool isArousal = GameModel.Current.Union.CheckArousal(baseCardId, materialCardIds);
		// ※ 覚醒可能
		if(isArousal) {
			// 覚醒ラベルを出す
			Utility.SetActiveRecursively(arousalLabel, true);
		}
	}

	/// <summary>
	/// Hides every feedback element this screen shows, so each refresh starts from a clean state.
	/// </summary>
	void HideUnionFeedBack() {
		Utility.SetActiveRecursively(popupBalloon, false);
		Utility.SetActiveRecursively(limitBreakLabel, false);
		Utility.SetActiveRecursively(skillLimitBreakLabel, false);
		Utility.SetActiveRecursively(arousalLabel, false);
	}

	// 素材デッキに配置されてるカードたちのIDのリストを取得
	IEnumerable<int> GetCardIds() {
		// Returns a new list in GetMaterialCards order: stacked cards first, slot card last, with
		// empty entries skipped. Because it is a copy, later slot changes do not alter a list that
		// was already taken.
		List<int> result = new List<int>();
        foreach (var card in GetMaterialCards()) {
			if(card != null) {
				result.Add(_deckView.GetCardId(card));
			}
		}
		return result;
	}
	
	SortConfig CreateSortConfig() {
		SortConfig sortConf = new SortConfig();
		// Saves this screen's sort setting under its own key.
		sortConf.ProfKey = "keySortUnionBase";
		// Rarity comes first, and only combat power sorts in descending order. SetCardInDeck
		// checks whether the current sort type is rarity when the base card changes.
		sortConf.OrderList = new OrderSetting[] {
			// ベースカード選択はランク優先
			new OrderSetting { Type = SortConfig.SortType.Rarity },
			new OrderSetting { Type = SortConfig.SortType.Acq },
			new OrderSetting { Type = SortConfig.SortType.CardLevel },
			new OrderSetting { Type = SortConfig.SortType.CombatPower, Descending = true },
			new OrderSetting { Type = SortConfig.SortType.CardName },
			new OrderSetting { Type = SortConfig.SortType.CharacterNo },
			new OrderSetting { Type = SortConfig.SortType.Naid },
			new OrderSetting { Type = SortConfig.SortType.Aid },
			new OrderSetting { Type = SortConfig.SortType.AbilityNo },
			new OrderSetting { Type = SortConfig.SortType.Protect },
			new OrderSetting { Type = SortConfig.SortType.Hp },
			new OrderSetting { Type = SortConfig.SortType.Mp },
			new OrderSetting { Type = SortConfig.SortType.Attack },
			new OrderSetting { Type = SortConfig.SortType.Speed },
			new OrderSetting { Type = SortConfig.SortType.Move },
			new OrderSetting { Type = SortConfig.SortType.Destroy }
		};
		return sortConf;
	}
}
