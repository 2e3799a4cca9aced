/*
 * Manages the unit area of the sortie screen: card thumbnails on fixed base slots, a message when
 * the unit is locked or empty, the deck-edit button and a dispatch information panel. Initialize
 * stores the models and a reload callback and creates the panel once. DisplayUnit is then the main
 * refresh: it replaces the thumbnails, restarts morale polling and updates the button and message.
 * Thumbnail taps open a card detail popup whose close runs the reload callback. Morale polling
 * runs as one coroutine per unit of the current village, and all of them are stopped on the next
 * DisplayUnit.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

using UnityEngine;

/// <summary>
/// 出撃画面のユニット領域を管理するビュー
/// </summary>
public class SortieSimpleUnitView : MonoBehaviour
{
	#region Inspector Properties

	[SerializeField]
	private GameObject cardThumbnailPrefab;

	[SerializeField]
	private GameObject messageArea;

	/// <summary>
	/// 空き教練所メッセージラベル
	/// </summary>
	[SerializeField]
	private SpriteText emptyMessage;

	/// <summary>
	/// [部隊編成]ボタン
	/// </summary>
	[SerializeField]
	private UIButton deckButton;

	/// <summary>
	/// Slot anchors for thumbnails; CreateUnitMembers walks this array, so its length bounds both
	/// the card ids read and the unitMembers entries written.
	/// </summary>
	[SerializeField]
	private SimpleSprite[] unitBases = new SimpleSprite[3];

	/// <summary>
	/// 出撃情報表示のPrefab
	/// </summary>
	[SerializeField]
	private GameObject dispatchInfomationPrefab;

	#endregion

	private CardDetailPopupView cardPopupView;
	private GameObject cardDetailPanel;
	private CardModelBase cardModel;
	private MapModelBase mapModel;
	private SortieModel sortieModel;
	private string deckSceneName = "Deck";
	/// <summary>
	/// Holds the thumbnail created for each slot so DisplayUnit can destroy them before building
	/// new ones; indexed by the same slot number as unitBases.
	/// </summary>
	private GameObject[] unitMembers = new GameObject[3];

	/// <summary>
	/// Set from Initialize; SortieView passes its Reload, which runs after the card popup closes.
	/// </summary>
	private Action ReloadCallback;
	private DispatchInformation dispatchInfomation;

	private void Awake()
	{
		Utility.SetActiveRecursively(this.messageArea, false);
	}

	// Use this for initialization
	private void Start()
	{
		this.deckButton.Text = TermDefinition.Instance.UnitEdit;
		this.deckButton.SetInputDelegate(this.OnDeckButton);
	}

	private void OnDisable()
	{
		if (this.dispatchInfomation != null)
		{
			// The panel is parented outside this object, so disabling this view would otherwise
			// leave it visible.
			Utility.SetActiveRecursively(this.dispatchInfomation.gameObject, false);
		}
	}

	/// <summary>
	/// 初期設定
	/// </summary>
	/// <param name="cardModel"></param>
	/// <param name="mapModel"></param>
	/// <param name="deckSceneName">部隊編成(Deck)の遷移名</param>
	/// <param name="reloadFunc"></param>
	public void Initialize(CardModelBase cardModel, MapModelBase mapModel, string deckSceneName, Action reloadFunc)
	{
		this.cardModel = cardModel;
		this.mapModel = mapModel;
		this.deckSceneName = deckSceneName;
		this.sortieModel = mapModel.SortieModel;
		this.ReloadCallback = reloadFunc;

		// The panel is created only on the first Initialize and parented to this view's
		// grandparent at a fixed offset, so it lives outside this object's hierarchy.
		if (this.dispatchInfomation == null)
		{
			const float X_OFFSET = 116.5f;
			const float Y_OFFSET = 26.5f;
			const float Z_OFFSET = -1.0f;

			this.dispatchInfomation = (UnityEngine.Object.Instantiate(this.dispatchInfomationPrefab) as GameObject).GetComponent<DispatchInformation>();
			this.dispatchInfomation.transform.parent = this.transform.parent.parent;
			this.dispatchInfomation.transform.localPosition = new Vector3(X_OFFSET, Y_OFFSET, Z_OFFSET);
			this.dispatchInfomation.Initialize(cardModel);
		}
	}

	/// <summary>
	/// [部隊編成]遷移ボタン
	/// </summary>
	private void OnDeckButton(ref POINTER_INFO ptr)
	{
		// Acts on press, while the other buttons on this screen act on tap.
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS)
		{
			return;
		}

		// 出撃画面->部隊編成画面 への遷移
		this.cardModel.EditingUnitId = this.sortieModel.CurrentUnit.UnitId;
		this.mapModel.IsSortieView = true;
		this.mapModel.CurrentTilePoint = new Point(this.sortieModel.CurrentTileX, this.sortieModel.CurrentTileY);
		GameModel.Current.SceneChanger.Change(this.deckSceneName);
	}

	/// <summary>
	/// 出撃情報領域を作成する。
	/// </summary>
	public void CreateSortieSimpleUnit()
	{
		if (this.cardPopupView != null)
		{
			// Any open card popup is closed before the area is rebuilt.
			this.cardPopupView.ClosePopup();
		}
		this.cardPopupView = null;
		Utility.SetActiveRecursively(this.messageArea, false);
	}

	/// <summary>
	/// 詳細ビューを閉じた時に実行する操作を定義する
	/// </summary>
	private void OnTouchDetailClose()
	{
		if (this.cardPopupView != null)
		{
			this.cardPopupView.ClosePopup();
		}
		this.cardPopupView = null;

		if (this.ReloadCallback != null)
		{
			// Runs the reload callback, which refreshes the whole sortie screen after the popup
			// closes.
			this.ReloadCallback();
		}
	}

	/// <summary>
	/// ユニット配置カードをタップしたときの振る舞いを定義
	/// </summary>
	/// <param name="cardId">押されたカードのID</param>
	private void OnTouchUnitMember(int cardId)
	{
		var card = this.cardModel.Cards.GetCardAndMaster(cardId);

		// カード領域にPrefab生成
		if (this.cardDetailPanel == null)
		{
			// The detail panel is loaded and instantiated once and reused for later taps; it is
			// placed 50 units below the parent on z.
			var prefab = Resources.Load("Card/Prefabs/CardDetailPanel");
			this.cardDetailPanel = UnityEngine.Object.Instantiate(prefab) as GameObject;
			this.cardDetailPanel.transform.position = this.transform.parent.position - new Vector3(0, 0, 50);
			this.cardDetailPanel.name = "CardDetailPanel";
		}

		// The popup reports its close back through OnTouchDetailClose.
		var viewStatus = new CardDetailViewStatus(this.cardModel.GetSoriteType());
		this.cardPopupView = this.cardDetailPanel.GetComponent<CardDetailPopupView>();
		this.cardPopupView.PopupFromSortie(card, this.cardModel, this.mapModel, this.OnTouchDetailClose, viewStatus);
	}

	/// <summary>
	/// 受け取ったデータに合わせてユニット配置エリアを更新する
	/// </summary>
	/// <param name="unit">表示対象となるUnit情報</param>
	public void DisplayUnit(Unit unit)
	{
		this.dispatchInfomation.SetData(unit);

		// Stops every coroutine on this object, i.e. all morale checks from the previous call,
		// before starting one per unit of the current village that is not yet at full morale.
		this.StopAllCoroutines();
		var unitList = this.cardModel.Units.GetByVillageId(this.mapModel.Village.CurrentVillageId);
		this.StartCheckUnitMoraleCoroutines(unitList);

		this.DestroyUnitMembers();
		if (unit != null)
		{
			this.CreateUnitMembers(unit.CardIds);
			// 出撃情報表示中は部隊編成ボタンを操作不可にする
			this.deckButton.controlIsEnabled = !this.dispatchInfomation.gameObject.activeSelf;
		}
		else
		{
			// With no unit there is nothing to edit, so the deck button is disabled.
			this.deckButton.controlIsEnabled = false;
		}
		this.DisplayMessageArea(unit);
	}

	private void DestroyUnitMembers()
	{
		for (int i = 0; i < this.unitMembers.Length; i++)
		{
			// A destroyed Unity object tests false, so empty or already destroyed slots are
			// skipped.
			if (this.unitMembers[i])
			{
				Destroy(this.unitMembers[i]);
				this.unitMembers[i] = null;
			}
		}
	}

	private IEnumerator CheckUnitMorale(Unit unit)
	{
		while (true)
        {
            if (unit == null)
            {
                yield break;
            }
			// Polls once per second. When every card of the unit reaches full morale, it reloads
			// the sortie status for the current village and ends, so each unit triggers at most
			// one reload per DisplayUnit.
			if (this.IsMoraleMaxByUnit(unit))
            {
                this.mapModel.SortieModel.LoadStatus(this.mapModel.Village.CurrentVillageId);
                yield break;
			}
            yield return new WaitForSeconds(1.0f);
		}
	}

	private void StartCheckUnitMoraleCoroutines(List<Unit> units)
    {
		foreach (var unit in units)
		{
			// Units already at full morale need no poll.
			if (this.IsMoraleMaxByUnit(unit))
			{
                continue;
			}
			this.StartCoroutine(this.CheckUnitMorale(unit));
		}
	}

	private bool IsMoraleMaxByUnit(Unit unit)
	{
		if (unit == null)
		{
			return false;
        }

		// Empty slots are ignored, so a unit with no cards counts as full; any card below 100,
		// e.g. 95, makes the result false.
		foreach (var cardId in unit.CardIds)
        {
            if (!cardId.HasValue)
            {
                continue;
            }
			var currentMorale = this.cardModel.GetNowMorale(cardId.Value);
			if (currentMorale != 100)
            {
                return false;
            }
		}
		return true;
	}

	/// <summary>
	/// 受け取った艦船IDに合わせてユニットメンバーを作成
	/// </summary>
	/// <param name="cardIds">艦船IDのリスト</param>
	private void CreateUnitMembers(int?[] cardIds)
	{
		//ユニットメンバーの生成
		for (var i = 0; i < this.unitBases.Length; i++)
		{
			// cardIds must have at least as many entries as unitBases, since it is indexed by
			// slot. Empty slots get no thumbnail and keep null in unitMembers.
			var cardId = cardIds[i];
			if (!cardId.HasValue)
			{
				continue;
			}

			// CardThumbnailを生成する
			var go = UnityEngine.Object.Instantiate(this.cardThumbnailPrefab) as GameObject;
			var targetUnit = go.gameObject.GetComponent<CardThumbnailView>();
			var card = this.cardModel.Cards.GetCardAndMaster(cardId.Value);
			targetUnit.SetData(new CardViewModel(this.cardModel){Card = card.Card});

			// CardThumbnailにInputDelegateを設定するのは生成後にしないといけない
			targetUnit.SetInputDelegate(this.OnTouchUnitMember);
			go.transform.parent = this.unitBases[i].transform;
			// Sits at the slot's origin, offset -0.1 on z from the base sprite.
			go.transform.localPosition = new Vector3(0, 0, -0.1f);
			this.unitMembers[i] = go;
		}
	}

	/// <summary>
	/// ユニットの状態に合わせてメッセージエリアを更新する
	/// </summary>
	/// <param name="unit">表示対象となるUnit情報</param>
	private void DisplayMessageArea(Unit unit)
	{
		if (unit == null)
		{
			// For a null unit the lock text is built only once the unlock messages are available,
			// so the message area appears asynchronously and the tab number is read at that time.
			GameModel.Current.Master.AwaitUnitUnlockMessages().OnComplete(_ =>
			{
				// 艦隊ロック/未解放メッセージの表示
				var tabNo = this.sortieModel.CurrentTabNo;
				var lockingMessages = this.cardModel.GetUnitLockText(tabNo);
				this.emptyMessage.Text = lockingMessages;
				this.emptyMessage.SetColor(Constants.RedFontColor);
				Utility.SetActiveRecursively(this.messageArea, true);
			});
		}
		else if (unit.IsEmpty)
		{
			// An existing unit with no cards shows the empty-unit text in the same red style.
			this.emptyMessage.Text = TermDefinition.Instance.EmptyUnit;
			this.emptyMessage.SetColor(Constants.RedFontColor);
			Utility.SetActiveRecursively(this.messageArea, true);
		}
		else
		{
			Utility.SetActiveRecursively(this.messageArea, false);
		}
	}
}
