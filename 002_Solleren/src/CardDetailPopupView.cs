/*
 * Shows one card's details in a popup and keeps the shown data, lock state and illustration in
 * step with the game model. A caller opens it through PopupFromCardList or PopupFromSortie, which
 * store the models and view status first; Popup then builds the troop view, and SetData fills the
 * status, skill, morale and troop subviews and starts the illustration load. The lock button only
 * flips the local isLocked; ChangeCardProtectionState sends it to the server when the popup
 * closes, before a sale, or on a troop queue update, with protectionFlag holding the last saved
 * value. The illustration arrives asynchronously, and a result for a card that is no longer shown
 * is dropped by comparing card numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カード詳細ポップアップのビュー
/// </summary>
public class CardDetailPopupView : Solleren.TSS.Infrastructure.GameEventDrivenBehavior
{
	#region SerializeField

	/// <summary>・TroopViewのプレハブ(通常用か領土戦専用か)</summary>
	[SerializeField] GameObject troopViewPrefab;
	/// <summary>
	/// Instantiated for the War, WarSortie and Strife view types; troopViewPrefab serves the
	/// remaining listed types.
	/// </summary>
	[SerializeField] GameObject warTroopViewPrefab;

	/// <summary>・ステータスビュー</summary>
	[SerializeField] CardStatusView statusView;

	/// <summary>・スキルビュー</summary>
	[SerializeField] CardSkillView skillView;

	/// <summary>・モラールビュー</summary>
	[SerializeField] CardMoraleView moraleView;

	/// <summary>・属性表Prefab</summary>
	[SerializeField] GameObject resistanceChart;

	/// <summary>・管理情報</summary>
	[SerializeField] SpriteText deploymentInfo;

	/// <summary>・戻るボタン</summary>
	[SerializeField] UIButton backButton;

	/// <summary>・売却ボタン</summary>
	[SerializeField] UIButton sellCardButton;

	/// <summary>・属性表表示ボタン</summary>
	[SerializeField] UIButton elementChartButton;

	/// <summary>・カードロックボタン</summary>
	[SerializeField] UIButton lockCardButton;

	/// <summary>・カードロックアイコン</summary>
	[SerializeField] SimpleSprite lockCardIcon;

	/// <summary>・カード立ち絵</summary>
	[SerializeField] SimpleSprite cardDetailIllust;

	/// <summary>・スキルLv</summary>
	[SerializeField] SpriteText skillLevel;

	/// <summary>・イラスト読み込み中の表示</summary>
	[SerializeField] PackedSprite loadingIcon;

	/// <summary>・loading用マテリアル</summary>
	[SerializeField] Material loadingMaterial;

	/// <summary>・カードイラスト用prefab</summary>
	[SerializeField] GameObject cardIllustPrefab;

	/// <summary>・背景部分共通のマテリアル</summary>
	[SerializeField] Material allViewCommonBGMaterial;

	/// <summary>・怒り状態の背景</summary>
	[SerializeField] GameObject arousalBackground;

	/// <summary>・怒り状態かつ部隊未所属の背景</summary>
	[SerializeField] GameObject arousalTroopBackground;

	/// <summary>・怒り状態に従って変化するアイコン</summary>
	[SerializeField] SimpleSprite arousalIcon;
	#endregion

	#region member

	/// <summary>・立ち絵(背景の一部)に設定するマテリアル</summary>
	Material cardDetailIllustMaterial;

	/// <summary>・表示するイラスト</summary>
	CardIllustView cardIllustView;

	/// <summary>・編成中のカードID</summary>
	List<int?> editCardList;

	/// <summary>・属性表表示フラグ true:属性値を表示する</summary>
	bool showElements;

	/// <summary>・保護状態初期値:true保護 false:非保護</summary>
	bool protectionFlag;

	/// <summary>・ボタンの値を受け取る変数 true:ロック false:ロックなし</summary>
	bool isLocked;

	/// <summary>・表示状態</summary>
	CardDetailViewStatus viewStatus;

	/// <summary>・表示しているカードイラストのGameObject</summary>
	GameObject cardClone;

	/// <summary>・表示している属性表のGameObject</summary>
	GameObject chartClone;

	/// <summary>・カードと種族のモデルペア</summary>
	Solleren.TSS.Models.CardMasterPair pair;

	/// <summary>・カードモデル</summary>
	Solleren.TSS.Models.CardModelBase cardModel;

	/// <summary>・マップモデル</summary>
	Solleren.TSS.Models.MapModelBase mapModel;

	#region TroopView

	/// <summary>・TroopViewのプレハブインスタンス</summary>
	GameObject troopViewInstance;

	/// <summary>・カード部隊ビュー</summary>
	ICardTroopView cardTroopView;

	/// <summary>・戻るボタンコールバック</summary>
	Action OnBackButtonCallBack;

	/// <summary>・売却ボタンコールバック</summary>
	Action OnSellButtonCallBack;

	#endregion TroopView

	#endregion member

	#region Tutorial Callback Action

	/// <summary>
	/// 生産ビュー作成時のコールバックAction
	/// </summary>
	Action<GameObject> onCreateProductView;

	/// <summary>
	/// チュートリアルを進行させるコールバックAction
	/// </summary>
	Action<Solleren.TSS.ViewModels.Tutorial, Vector3> troopProductionTutorialChanged;

	#endregion Tutorial Callback Action

	/// <summary>・バージョンチェック用:直近表示したカード番号</summary>
	int? _lastCardNumber;

	/// <summary>・背景部分共通のマテリアルの共通色スキル未覚醒</summary>
	readonly Color basicBGColor = new Color(0.19f, 0.16f, 0.2f, 1f);

	/// <summary>・背景部分共通のマテリアルの共通色スキル覚醒</summary>
	readonly Color arousalBGColor = new Color(0f, 0f, 0f, 0f);

	/// <summary>・覚醒できるカードで覚醒前の時のアイコンの位置</summary>
	readonly Rect arousalIconBeforeUV = new Rect(0, 0.60546875f, 0.68359375f, 0.1953125f);

	/// <summary>・覚醒済みカードの時のアイコンの位置</summary>
	readonly Rect arousalIconAfterUV = new Rect(0, 0.8046875f, 0.68359375f, 0.1953125f);


	/// <summary>・全画面表示時のイラストの位置</summary>
	private static readonly Vector3 fullScreenIllustPos = new Vector3(0, 0, -10);

	#region Prop

	/// <summary>
	/// CardNumber
	/// </summary>
	private int CardNumber
	{
		// Written only by SetData; the illustration callback and the resistance chart read it to
		// know which card is currently shown.
		get;
		set;
	}

	/// <summary>
	/// カードID
	/// </summary>
	public int SelectCardID
	{
		// Key used by Reload, queue updates, locking and selling; ClosePopup sets it to -1 after
		// its save completes.
		get;
		private set;
	}

	#endregion

	#region GameEventDrivenBehavior

	protected override void SubscribeModel(Solleren.TSS.Models.GameModel.ChildModels model)
	{
		// Queue updates are needed so a pending lock change can be saved when the shown card's
		// production changes.
		model.Card.TroopQueue.Updated += OnTroopQueueUpdated;
		// Subscribed on GameModel.Current rather than on the passed model, so UnsubscribeModel
		// must remove it from the same object.
		Solleren.TSS.Models.GameModel.Current.Synchronized += Reload;
	}

	protected override void UnsubscribeModel(Solleren.TSS.Models.GameModel.ChildModels model)
	{
		model.Card.TroopQueue.Updated -= OnTroopQueueUpdated;
		Solleren.TSS.Models.GameModel.Current.Synchronized -= Reload;
	}

	#endregion GameEventDrivenBehavior

	/// <summary>
	/// 更新します。
	/// </summary>
	private void Reload()
	{
		// Looks the card up again by id so synchronized server data replaces the cached pair; when
		// the lookup yields nothing, the view is left as it is.
		var cardPair = cardModel.Cards.GetCardAndMaster(SelectCardID);
		if(cardPair != null)
		{
			SetData(cardPair);
		}
	}

	/// <summary>
	/// 生産情報が更新された際に一度プロテクトの状態を更新させないとうまくいかない為その処理が登録されたメソッド
	/// </summary>
	private void OnTroopQueueUpdated(Solleren.TSS.Models.QueueUpdateType type, IEnumerable<Solleren.TSS.RPC.QueueTroop> items)
	{
		// Queue events are ignored while the popup object is inactive.
		if (!Utility.IsActive(gameObject))
		{
			return;
		}
		
		// Only the first queue item for the shown card matters; its presence is what triggers the
		// save.
		Solleren.TSS.RPC.QueueTroop target = null;
		foreach (var item in items)
		{
			if (item.CardId == SelectCardID)
			{
				target = item;
				break;
			}
		}

		if (target != null)
		{
			// The save runs only when isLocked differs from protectionFlag; otherwise Reload runs
			// at once.
			ChangeCardProtectionState(target.CardId, isLocked, Reload);
		}
	}

	void Start()
	{
		// Hands the current game model to the base behaviour before the buttons are wired.
		SetGame((Solleren.TSS.Models.GameModel.Current));

		// Each handler checks for a TAP event itself, so other pointer events pass through unused.
		backButton.SetInputDelegate(OnBackButtonPress);
		sellCardButton.SetInputDelegate(OnSellCardButton);
		lockCardButton.SetInputDelegate(OnLockCardButton);
		elementChartButton.SetInputDelegate(OnElementChartButton);
		// Expects the illustration sprite to have a UIButton among its children; tapping it opens
		// the full-screen illustration.
		cardDetailIllust.GetComponentInChildren<UIButton>().SetInputDelegate(OnTapIllust);

		backButton.Text = TermDefinition.Instance.Back;
		sellCardButton.Text = TermDefinition.Instance.Sell;
	}

	void OnEnable()
	{
		// Every enable starts with the chart hidden so the button label matches, and with the
		// skill level blank until the illustration load fills it.
		showElements = false;
		elementChartButton.Text = TermDefinition.Instance.DisplayResistance;
		skillLevel.Text = string.Empty;
	}

	void OnDisable()
	{
		// Clones are destroyed so the next opening rebuilds them; cardTroopView is cleared because
		// CreateCardTroopView returns early while it is set.
		if (chartClone) { Destroy(chartClone); }
		if (cardClone)
		{
			Destroy(cardClone);
		}

		if (troopViewInstance)
		{
			cardTroopView = null;
			Destroy(troopViewInstance);
		}
	}

	/// <summary>
	/// 初期処理
	/// </summary>
	/// <param name="pair">カード情報</param>
	/// <param name="editList">編成リスト</param>
	/// <param name="onBackButtonFunc">戻るボタンコールバック</param>
	/// <param name="onSellButtonFunc">売却ボタンコールバック</param>
	private void Popup(Solleren.TSS.Models.CardMasterPair pair, List<int?> editList, Action onBackButtonFunc, Action onSellButtonFunc)
	{
		this.GetComponent<UIPanel>().BringIn();

		// Must run before SetData, which calls cardTroopView.SetDetail; it also reads viewStatus,
		// so the entry points set viewStatus before calling Popup.
		CreateCardTroopView();

		// Stored before SetData because SetData passes it on to the troop view.
		editCardList = editList;
		this.OnBackButtonCallBack = onBackButtonFunc;
		this.OnSellButtonCallBack = onSellButtonFunc;

		//カード詳細データ設定
		SetData(pair);

		// A card marked as union material cannot be locked or unlocked here.
		lockCardButton.controlIsEnabled = (!viewStatus.IsUnionMaterial);
		// SetData has already set the sell button from the lock state; this keeps it disabled when
		// no sell callback was given.
		if (onSellButtonFunc == null)
		{
			sellCardButton.controlIsEnabled = false;
		}

		//売却ボタン 表示切替
		Utility.SetActiveRecursively(sellCardButton.gameObject, viewStatus.SellButton);
		//カードロックボタン　表示切替
		Utility.SetActiveRecursively(lockCardButton.gameObject, viewStatus.ProtectButton);

		//怒り状態(スキル覚醒)の背景の指定
		ChangeCardDetailAllViewBGColorByArousalCount(pair.Card.ArousalCount);
		//覚醒アイコンの指定
		ToggleArousalIcon();

		//部隊の生産ボタンに対するTutorial
		StartCoroutine(LateSetTutorial(Solleren.TSS.ViewModels.TutorialViewModel.GetCurrentQuestTutorial(Solleren.TSS.ViewModels.TutorialName.SelectionIndicator), new Vector3(38f, -58f, -55f)));
	}

	/// <summary>
	/// データを表示内容を再設定します。
	/// </summary>
	/// <param name="pair">カードのデータ</param>
	private void SetData(Solleren.TSS.Models.CardMasterPair pair)
	{
		// Cached for ToggleArousalIcon and OpenIllustView.
		this.pair = pair;
		SelectCardID = pair.Card.CardId;
		// Updated before LoadCardDetailIllust so that an earlier card's late callback sees a
		// different number and returns.
		CardNumber = pair.Master.CardNumber;

		// Troop bonus is recalculated before the status view draws the card.
		cardModel.UpdateTroopBonus(pair);
		statusView.SetDetail(pair, cardModel, viewStatus);

		skillView.SetInitPanelState(cardModel);
		// The second argument is the negation of SkillOperate, so skill outlines follow whether
		// skills may be operated in this view type.
		skillView.SetOutline(pair, !viewStatus.SkillOperate);
		moraleView.SetDetail(pair, cardModel, viewStatus);
		cardTroopView.SetDetail(pair, cardModel, viewStatus);
		cardTroopView.SetEditingCardList(editCardList);
		// The status view's parameters are refreshed whenever the troop view reports a change in
		// troop count.
		cardTroopView.OnTroopCountUpdated += statusView.UpdateParams;
		LoadCardDetailIllust(pair);

		deploymentInfo.Text = CreateAttachText(pair.Card.CardId);
		// protectionFlag is the saved state and isLocked the on-screen choice; they start equal,
		// so no save happens until the user taps the lock. Example: a protected card tapped once
		// gives isLocked false, which differs from true, so closing sends ProtectCardCharacter
		// with false.
		protectionFlag = pair.Card.ProtectFlg;
		isLocked = protectionFlag;
		SetLockButtonState(isLocked);
	}

	/// <summary>
	/// スキル覚醒状態に応じて背景色を変化させる
	/// </summary>
	/// <param name="arousalCount">怒り状態(スキル覚醒)の状態 0:通常 1以上:怒り状態</param>
	private void ChangeCardDetailAllViewBGColorByArousalCount(int arousalCount)
	{
		// Any count of 1 or more counts as aroused: the shared tint becomes fully transparent and
		// the arousal background is shown; 0 restores basicBGColor.
		if (arousalCount > 0)
		{
			this.allViewCommonBGMaterial.SetColor("_TintColor", arousalBGColor);
			Utility.SetActiveRecursively(arousalBackground, true);

			// The troop-specific arousal background is hidden only when no troop view instance
			// exists.
			if (troopViewInstance == null)
			{
				Utility.SetActiveRecursively(arousalTroopBackground, false);
			}
		}
		else
		{
			this.allViewCommonBGMaterial.SetColor("_TintColor", basicBGColor);
			Utility.SetActiveRecursively(arousalBackground, false);
		}
	}

	#region 表示処理

	/// <summary>
	/// カード一覧画面から情報ボタンをタップして出されるカード詳細画面から遷移します。
	/// </summary>
	/// <param name="pair">カード情報</param>
	/// <param name="cardModel">カードモデル</param>
	/// <param name="map">マップモデル</param>
	/// <param name="editList">編成リスト</param>
	/// <param name="onBackButtonFunc">戻るボタンの処理</param>
	/// <param name="onSellButtonFunc">カード売却ボタンの処理</param>
	/// <param name="viewStatus">画面の状態</param>
	public void PopupFromCardList(
		Solleren.TSS.Models.CardMasterPair pair, Solleren.TSS.Models.CardModelBase cardModel, Solleren.TSS.Models.MapModelBase map, List<int?> editList,
		Action onBackButtonFunc, Action onSellButtonFunc, CardDetailViewStatus viewStatus)
	{
		// Both models and the status must be set before Popup, since CreateCardTroopView reads
		// viewStatus and SetData reads cardModel.
		this.cardModel = cardModel;
		this.mapModel = map;
		this.viewStatus = viewStatus;
		Popup(pair, editList, onBackButtonFunc, onSellButtonFunc);
	}

	/// <summary>
	/// 出撃編成から情報ボタンをタップして出されるカード詳細画面から遷移します。
	/// </summary>
	/// <param name="pair">カード情報</param>
	/// <param name="cardModel">カードモデル</param>
	/// <param name="map">マップモデル</param>
	/// <param name="onBackButtonFunc">戻るボタンコールバック</param>
	/// <param name="viewStatus">表示の状態</param>
	public void PopupFromSortie(
		Solleren.TSS.Models.CardMasterPair pair, Solleren.TSS.Models.CardModelBase cardModel, Solleren.TSS.Models.MapModelBase map,
		Action onBackButtonFunc, CardDetailViewStatus viewStatus)
	{
		this.cardModel = cardModel;
		this.mapModel = map;
		this.viewStatus = viewStatus;
		// With no edit list and no sell callback, the sell button ends up disabled, and IsUnitSet
		// falls back to a plain unit lookup.
		this.Popup(pair: pair, editList: null, onBackButtonFunc: onBackButtonFunc, onSellButtonFunc: null);
	}

	/// <summary>
	/// 非表示にします。
	/// ロックボタンの状態を必ず保存します。
	/// </summary>
	public void ClosePopup()
	{
		// The panel is dismissed only after the lock state is saved; if the server reports an
		// error the callback is skipped and the popup stays open.
		ChangeCardProtectionState(SelectCardID, isLocked, () =>
		{
			this.GetComponent<UIPanel>().Dismiss();
			// Cleared after dismissal so later lookups by SelectCardID no longer target the closed
			// card.
			SelectCardID = -1;
		}
		);
	}

	#endregion 表示処理

	#region チュートリアル Setter

	/// <summary>
	/// 生産ビュー作成の通知と チュートリアルの進行の通知を設定
	/// </summary>
	/// <param name="onCreateProductView">生産ビュー作成の通知用Action</param>
	/// <param name="troopProductionTutorialChanged">チュートリアルの進行通知用Action</param>
	public void SetTutorialDelegate(
		Action<GameObject> onCreateProductView, Action<Solleren.TSS.ViewModels.Tutorial, Vector3> troopProductionTutorialChanged)
	{
		// Delegates are combined with +=, so calling this twice adds the handlers twice; they are
		// kept so a troop view created later receives them in CreateCardTroopView.
		this.onCreateProductView += onCreateProductView;
		this.troopProductionTutorialChanged += troopProductionTutorialChanged;

		// An existing standard troop view gets the delegates at once; a WarCardTroopView fails the
		// cast and gets none.
		var troopView = cardTroopView as CardTroopView;

		if (troopView)
		{
			troopView.SetTutorialDelegate(onCreateProductView, troopProductionTutorialChanged);
		}
	}

	#endregion チュートリアル Setter

	/// <summary>
	/// イラストビューを開く
	/// </summary>
	private void OpenIllustView()
	{
		// Passes the first skill's level and the detail sprite's current material to the
		// full-screen view; this assumes the card has at least one skill.
		cardIllustView.Open(pair.Master.CardNumber, pair.Card.Skill[0].SkillLevel, this.cardDetailIllust.renderer.material);
	}

	#region FullScreenIllust開閉時

	/// <summary>
	/// 全画面表示の処理で使うカードのイラスト
	/// </summary>
	private void CreateCardIllust()
	{
		// Created on the first tap only; it sits at z -10 in front of the popup and is rotated 90
		// degrees about the forward axis.
		cardClone = Instantiate(cardIllustPrefab) as GameObject;
		cardClone.transform.parent = base.transform;
		cardClone.transform.localPosition = fullScreenIllustPos;
		cardClone.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		cardIllustView = cardClone.GetComponent<CardIllustView>();
	}

	#endregion FullScreenIllust開閉時

	#region イラスト読込時

	/// <summary>
	/// 直近表示したカードを開放する
	/// </summary>
	private void UnloadCardDetailIllust()
	{
		// Releases the illustration reserved under the "CardDetail_" prefix for the last card;
		// clearing the number stops a second release of the same card.
		if (_lastCardNumber.HasValue)
		{
			Solleren.TSS.Models.AssetManagerExtensions.UnloadCardIllustReserved(Solleren.TSS.Models.GameModel.Current.AssetLoader, _lastCardNumber.Value, "CardDetail_");
			_lastCardNumber = null;
		}
	}

	/// <summary>
	/// カードの立ち絵を読み込む
	/// </summary>
	/// <param name="pair">カードのデータ</param>
	private void LoadCardDetailIllust(Solleren.TSS.Models.CardMasterPair pair)
	{
		// The spinner and the loading material stay in place until the texture arrives.
		loadingIcon.Hide(false);
		loadingIcon.PlayAnim(0);

		cardDetailIllust.renderer.material = loadingMaterial;

		//cardDetailIllustMaterial は cardDetailIllust に割り当てるもの
		if (cardDetailIllustMaterial == null)
		{
			// Loaded once from Resources and reused for every card shown afterwards.
			cardDetailIllustMaterial = Resources.Load("Card/Materials/CardDetailIllust") as Material;
		}

		//直近表示したカードを開放する
		UnloadCardDetailIllust();

		// Copied into a local so the callback compares the number it was started for with the card
		// shown when it completes.
		var cardNumber = pair.Master.CardNumber;
		_lastCardNumber = cardNumber;

		//イラストを読み込む
		Solleren.TSS.Models.AssetManagerExtensions.GetCardIllust(Solleren.TSS.Models.GameModel.Current.AssetLoader, pair.Master.CardNumber, "CardDetail_", (tex) =>
		{
			// Uses Unity's overloaded equality: once this component is destroyed the comparison is
			// true for null, so the else branch only releases the reservation.
			if (this != null)
			{
				// Example: card 101 starts loading, then SetData switches to card 205; CardNumber
				// is now 205, so 101's texture is ignored here.
				if (cardNumber != CardNumber)
				{
					return;
				}

				SetCardDetailIllust(new Rect(0f, 0f, 1f, 1f), tex);

				// The skill level appears together with the illustration, not before it.
				SetSkillLevel(pair);

				loadingIcon.Hide(true);
			}
			else
			{
				UnloadCardDetailIllust();
			}
		}
		);
	}

	/// <summary>
	/// カードの立ち絵を表示する
	/// </summary>
	/// <param name="rect">表示範囲</param>
	/// <param name="tex">立ち絵</param>
	private void SetCardDetailIllust(Rect rect, Texture tex)
	{
		// Replaces the loading material with the shared detail material, then sets its texture and
		// name.
		cardDetailIllust.renderer.material = cardDetailIllustMaterial;
		cardDetailIllust.renderer.material.mainTexture = tex;
		cardDetailIllust.renderer.material.name = "CardDetailIllustMaterial";
		// A full 0..1 rect shows the whole texture.
		cardDetailIllust.SetUVs(rect);
	}

	/// <summary>
	/// スキルのレベルを設定する
	/// </summary>
	/// <param name="pair">カードと紐づくスキルの情報</param>
	private void SetSkillLevel(Solleren.TSS.Models.CardMasterPair pair)
	{
		var level = pair.Card.Skill[0].SkillLevel;
		skillLevel.Text = level.ToString();

		// Rarities ordered at or above Gold get a colour tag in front of the level number.
		if (pair.Master.Rarity >= Solleren.TSS.RPC.EnumRarity.Gold)
		{
			//金箔レア以上はレベルの色を黒くする
			skillLevel.Text = "[#271400]" + level.ToString();
		}
	}

	#endregion イラスト読込時

	#region 部隊表示関連

	/// <summary>
	/// カード詳細画面中の゛部隊の表示に使う゛TroopViewの作成
	/// </summary>
	private void CreateCardTroopView()
	{
		// Reused while it exists; OnDisable clears it so the next popup creates a new one.
		if (cardTroopView != null)
		{
			return;
		}

		// Types not listed here create no troop view.
		switch (viewStatus.ViewType)
		{
			case Solleren.TSS.Models.Card.CardDetailType.Deck:
			case Solleren.TSS.Models.Card.CardDetailType.Duel:
			case Solleren.TSS.Models.Card.CardDetailType.Sortie:
			case Solleren.TSS.Models.Card.CardDetailType.TakeOver:
			case Solleren.TSS.Models.Card.CardDetailType.WarCardSelector:
				// These types get the standard CardTroopView, which is the only kind that receives
				// tutorial delegates.
				troopViewInstance = Instantiate(troopViewPrefab) as GameObject;
				cardTroopView = troopViewInstance.GetComponent<CardTroopView>();
				break;

			case Solleren.TSS.Models.Card.CardDetailType.War:
			case Solleren.TSS.Models.Card.CardDetailType.WarSortie:
			case Solleren.TSS.Models.Card.CardDetailType.Strife:
				// War types use the separate prefab and the WarCardTroopView component.
				troopViewInstance = Instantiate(warTroopViewPrefab) as GameObject;
				cardTroopView = troopViewInstance.GetComponent<WarCardTroopView>();
				break;
		}

		//作成したViewの設定
		if (troopViewInstance != null)
		{
			// Parented to this popup at its local origin.
			troopViewInstance.transform.parent = base.transform;
			troopViewInstance.transform.localPosition = new Vector3(0, 0, 0);
		}

		//チュートリアル通知用Actionをセット
		if ((cardTroopView as CardTroopView) != null && troopProductionTutorialChanged != null && onCreateProductView != null)
		{
			(cardTroopView as CardTroopView).SetTutorialDelegate(this.onCreateProductView, this.troopProductionTutorialChanged);
		}
	}

	/// <summary>
	/// 部隊の生産ボタンに対してチュートリアルを設定
	/// </summary>
	/// <param name="tutorial">チュートリアルenum</param>
	/// <param name="pos">チュートリアルを表示するポジション</param>
	/// <returns></returns>
	private IEnumerator LateSetTutorial(Solleren.TSS.ViewModels.Tutorial tutorial, Vector3 pos)
	{
		// The tutorial is applied a tenth of a second after Popup starts the coroutine, and only
		// to a standard CardTroopView.
		yield return new WaitForSeconds(0.1f);

		var troopView = cardTroopView as CardTroopView;

		if (troopView)
		{
			troopView.SetTutorial(tutorial, pos);
		}
	}

	#endregion 部隊表示関連

	#region エラー・警告ダイアログ

	/// <summary>
	/// 汎用(1ボタン付きの)エラーダイアログ
	/// </summary>
	/// <param name="message">メッセージ</param>
	private void SimpleMessageDialog(string message)
	{
		// A single OK button that closes the dialog.
		Solleren.TSS.Models.GameModel.Current.ShowDialog(message,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (f) => Solleren.TSS.Models.GameModel.Current.CloseDialog())
			);
	}

	/// <summary>
	/// カード売却処理で使う警告ダイアログ
	/// </summary>
	/// <param name="removeFunc">売却処理用Action</param>
	private void SellCardWarningMessageDialog(Action removeFunc)
	{
		var cardPair = cardModel.Cards.GetCardAndMaster(SelectCardID);
		var rarity = Solleren.TSS.Models.GameModel.Current.Master.GetRarityMaster(cardPair.Master);
		// Warning lines collect inside one colour tag, one per condition: Rare or higher rarity,
		// any union count, a queued troop, or the card being set in a unit.
		string messageColor = "[#FF3C3C]";

		if (cardPair.Master.Rarity >= Solleren.TSS.RPC.EnumRarity.Rare)
		{
			messageColor += TermDefinition.Instance.SellCardRarityWarningMessage + "\n";
		}

		if (cardPair.Card.UnionCount >= 1)
		{
			messageColor += TermDefinition.Instance.SellCardUnionWarningMessage + "\n";
		}

		if (cardModel.TroopQueue.GetByCardID(SelectCardID) != null)
		{
			messageColor += TermDefinition.Instance.SellCardTrainWarningMessage + "\n";
		}

		if (IsUnitSet(SelectCardID, editCardList))
		{
			messageColor += TermDefinition.Instance.SellCardDeckSetWarningMessage + "\n";
		}

		// Shows current SP and SP after the sale; example: 1200 SP and a price of 300 gives 1200
		// then 1500.
		string otherMessage = "[#24162A]"
				+ TermDefinition.Instance.Possession + TermDefinition.Instance.SP + " : "
				+ Solleren.TSS.Models.GameModel.Current.User.UserPoint.Sp + " " + TermDefinition.Instance.RightArrow
				+ " [#FF3C3C]"
				+ (Solleren.TSS.Models.GameModel.Current.User.UserPoint.Sp + rarity.Price);

		string message = string.Format(TermDefinition.Instance.SellCardMessage, rarity.Price);
		// removeFunc is handed to the confirm dialog, which runs the sale.
		Solleren.TSS.Models.GameModel.Current.ShowConfirmDialog(string.Format("{0}\n\n{1}\n{2}", message, messageColor, otherMessage), removeFunc);
	}

	/// <summary>
	/// 編成カードリストにカード情報が含まれるか
	/// </summary>
	/// <param name="cardId">カードID</param>
	/// <param name="editCardList">編成カードリスト</param>
	/// <returns>含む:true 含まない:false</returns>
	private bool IsUnitSet(int cardId, List<int?> editCardList)
	{
		// With a non-empty list, the card counts as set if the list holds it or if it belongs to a
		// unit other than the one being edited; with a null or empty list, any unit holding it
		// counts.
		var isUnitSet = false;

		if (editCardList != null && editCardList.Count > 0)
		{
			foreach (var entry in editCardList)
			{
				// A null entry never equals cardId, so only real ids match.
				if (entry == cardId && entry.HasValue)
				{
					isUnitSet = true;
					break;
				}
			}

			var unit = cardModel.Units.GetByCardId(cardId);
			// Example: while unit 3 is being edited, a card in unit 5 counts as set even if it is
			// absent from the list; a card in unit 3 counts only if it appears in the list.
			if (unit != null && unit.UnitId != cardModel.EditingUnitId)
			{
				isUnitSet = true;
			}
		}
		else
		{
			isUnitSet = !(cardModel.Units.GetByCardId(cardId) == null);
		}

		return isUnitSet;
	}

	#endregion エラー・警告ダイアログ

	/// <summary>
	/// 属性フィールドを表示する
	/// </summary>
	/// <param name="isShow">属性フィールドを表示するか</param>
	private void ToggleElementChart(bool isShow)
	{
		if (isShow)
		{
			elementChartButton.Text = TermDefinition.Instance.HideResistance;

			// The chart is created once, placed over the illustration at z -0.5 with unit scale,
			// and reused on later toggles.
			if (!chartClone)
			{
				chartClone = Instantiate(resistanceChart) as GameObject;
				chartClone.transform.parent = base.transform;
				var cardPosition = cardDetailIllust.transform.localPosition;
				chartClone.transform.localPosition = new Vector3(cardPosition.x, cardPosition.y, -0.5f);
				chartClone.transform.localScale = new Vector3(1, 1, 1);
			}

			var cardMaster = Solleren.TSS.Models.GameModel.Current.Master.GetCardMaster(CardNumber);
			Utility.SetActiveRecursively(chartClone, true);

			// Data is refreshed on every show: element and base resistance from the master,
			// current resistance from the owned card.
			Solleren.TSS.RPC.CardCharacter cardCharacter = cardModel.Cards.GetById(SelectCardID);
			chartClone.GetComponentInChildren<ResistanceGraph>().SetData(cardMaster.Element, cardMaster.BaseElementResistance, cardCharacter.ElementResistance);
		}
		else
		{
			elementChartButton.Text = TermDefinition.Instance.DisplayResistance;
			// Hiding only deactivates the chart; OnDisable destroys it.
			Utility.SetActiveRecursively(chartClone, false);
		}
	}

	/// <summary>
	/// 管理メモ
	/// </summary>
	/// <param name="cardId"></param>
	/// <returns></returns>
	private string CreateAttachText(int cardId)
	{
		// Returns an empty string when map or village data is absent; otherwise the text depends
		// only on whether a unit holds the card.
		if (mapModel == null || mapModel.Village == null || mapModel.Village.Villages == null)
		{
			return string.Empty;
		}

		Solleren.TSS.RPC.Unit findUnit = cardModel.Units.GetByCardId(cardId);

		if (findUnit == null)
		{
			return TermDefinition.Instance.UnDeployment;
		}
		else
		{
			return TermDefinition.Instance.Deployment;
		}
	}

	#region アイコン

	/// <summary>
	/// 覚醒IDからアップデート時に付与されたアイコンを表示
	/// 元々表示されているアイコンを隠す対応
	/// </summary>
	private void ToggleArousalIcon()
	{
		// The icon is hidden only when the card has no arousal card number and a count of 0 or
		// less; otherwise the after-arousal UV is used when the count is positive and the
		// before-arousal UV when it is not.
		if (!pair.Master.ArousalCardNumber.HasValue && pair.Card.ArousalCount <= 0)
		{
			Utility.SetActiveRecursively(arousalIcon.gameObject, false);
		}
		else
		{
			Utility.SetActiveRecursively(arousalIcon.gameObject, true);

			if (pair.Card.ArousalCount > 0)
			{
				arousalIcon.SetUVs(arousalIconAfterUV);
			}
			else
			{
				arousalIcon.SetUVs(arousalIconBeforeUV);
			}
		}
	}

	#endregion

	#region EZInputDeligate

	void OnLockCardButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Only the local choice changes here; the server is updated later through
			// ChangeCardProtectionState.
			isLocked = !isLocked;
			SetLockButtonState(isLocked);
		}
	}

	/// <summary>
	/// イラストのタップ操作
	/// </summary>
	void OnTapIllust(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The full-screen illustration is built lazily on the first tap.
			if (cardClone == null)
			{
				CreateCardIllust();
			}

			OpenIllustView();
		}
	}

	/// <summary>
	/// 属性表ボタンのタップ対応
	/// </summary>
	/// <param name="ptr">EZDeligateの返り値</param>
	void OnElementChartButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Each tap flips the flag, and ToggleElementChart shows or hides the chart and
			// relabels the button.
			showElements = !showElements;
			ToggleElementChart(showElements);
		}
	}

	/// <summary>
	/// 戻るボタンのタップ対応
	/// </summary>
	/// <param name="ptr">EZDeligateの返り値</param>
	void OnBackButtonPress(ref POINTER_INFO ptr)
	{
		// Only forwards to the caller's callback; the lock choice is saved in ClosePopup, not
		// here.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && OnBackButtonCallBack != null)
		{
			OnBackButtonCallBack();
		}
	}

	/// <summary>
	/// 売却ボタンのタップ対応
	/// </summary>
	/// <param name="ptr">EZDeligateの返り値</param>
	void OnSellCardButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The sale always starts by saving the lock state.
			StartSellCardCharacter();
		}
	}

	#endregion

	#region SellButton Event

	/// <summary>
	/// 売却処理のフロー 保護状態を保存してエラーがなければ売却処理を実行させる
	/// </summary>
	void StartSellCardCharacter()
	{
		//保護状態を保存してからエラー判定を行う
		ChangeCardProtectionState(this.SelectCardID, this.isLocked, () =>
		{
			// Checks run in order after the save, and the first one that matches shows its error:
			// only one card left, the card's unit not idle, duel registration, chain duel
			// registration, material card; otherwise the warning dialog follows.
			var unit = cardModel.Units.GetByCardId(this.SelectCardID);
			var cardPair = cardModel.Cards.GetCardAndMaster(this.SelectCardID);

			// Selling is refused when the player holds one card or fewer.
			if (cardModel.Cards.Count() <= 1)
			{
				SimpleMessageDialog(TermDefinition.Instance.SellCardErrorMessageHasOne);
			}
			else if (unit != null && unit.MoveType != Solleren.TSS.RPC.EnumMoveType.Idle)
			{
				SimpleMessageDialog(TermDefinition.Instance.SellCardErrorMessage);
			}
			else if (cardPair.Card.DuelRegistered)
			{
				SimpleMessageDialog(TermDefinition.Instance.DuelSellCardErrorMessage);
			}
			else if (cardPair.Card.ChainDuelRegistered == true)
			{
				SimpleMessageDialog(TermDefinition.Instance.ChainDuelSellCardErrorMessage);
			}
			else if (cardPair.Master.IsMaterial)
			{
				SimpleMessageDialog(TermDefinition.Instance.SellCardErrorMessageIsMaterial);
			}
			else
			{
				SellCardWarningMessageDialog(() =>
				{
					// The id is read when the dialog is confirmed, not when the sale started.
					ExecSellCardCharacter(this.SelectCardID);
				});
			}
		});
	}

	/// <summary>
	/// 売却処理実行
	/// </summary>
	/// <param name="cardId">売却するカードID</param>
	void ExecSellCardCharacter(int cardId)
	{
		// On response the completion dialog appears, then the sell callback and the back callback
		// run in that order; the response itself is not inspected.
		cardModel.SellCardCharacter(new int[] { cardId }, (res) =>
		{
			SimpleMessageDialog(TermDefinition.Instance.SellCardCompletedMessage);
			if (OnSellButtonCallBack != null)
			{
				OnSellButtonCallBack();
			}

			if (OnBackButtonCallBack != null)
			{
				OnBackButtonCallBack();
			}
		});
	}

	/// <summary>
	/// カード保護状態の処理
	/// </summary>
	/// <param name="cardId">保護対象のカードID</param>
	/// <param name="isLocked">ロックボタン</param>
	/// <param name="callBack">コールバック用Action</param>
	void ChangeCardProtectionState(int cardId, bool isLocked, Action callBack)
	{
		// Uses the isLocked argument, not the field; a server call is made only when it differs
		// from the saved state.
		if (protectionFlag != isLocked)
		{
			cardModel.ProtectCardCharacter(new int[] { cardId }, isLocked).OnComplete((res) =>
			{
				if (res.Error == null)
				{
					// Both fields take the saved value so later calls see no difference and skip
					// the server.
					this.protectionFlag = isLocked;
					//ロックステータスの処理
					this.isLocked = isLocked;

					callBack();
				}
			});
		}
		else
		{
			// No change to save, so the callback runs at once.
			callBack();
		}
	}

	#endregion SellButton Event

	#region Lock CardButton

	/// <summary>
	/// カードロックボタンの表示を切り替える
	/// </summary>
	/// <param name="isLocked">カードがロックされているか</param>
	void SetLockButtonState(bool isLocked)
	{
		if (isLocked)
		{
			lockCardButton.Text = TermDefinition.Instance.LockedCard;
			// The icon uses the left half of its texture when locked and the right half when
			// unlocked.
			lockCardIcon.SetUVs(new Rect(0, 0, 0.5f, 1));
			// A locked card cannot be sold. When unlocked, the sell button stays disabled if no
			// sell callback was given.
			sellCardButton.controlIsEnabled = false;
		}
		else
		{
			// The unlocked label carries a colour tag in front of the term.
			lockCardButton.Text = "[#cbb0d4]" + TermDefinition.Instance.UnlockedCard;
			lockCardIcon.SetUVs(new Rect(0.5f, 0, 0.5f, 1));
			sellCardButton.controlIsEnabled = OnSellButtonCallBack != null;
		}
	}

	#endregion Lock CardButton
}
