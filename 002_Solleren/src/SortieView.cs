/*
 * Runs the sortie screen for a selected map tile: it owns the unit, data list, village list and
 * tab sub-views and keeps them in step with the sortie model. Initialize must run before Start,
 * since Start subscribes to the model that Initialize stores. Together they route unit, battle
 * queue, sortie status and village changes into Reload, which refreshes the sub-views only while
 * this object is active. SetData records the target tile in the sortie model, and UpdateViews
 * builds the sub-views and selects a tab. The dispatch and reinforcement buttons open confirmation
 * dialogs whose accept path sends the unit through Dispatch and then hides the screen.
 */
using System;
using System.Collections.Generic;

using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.Views;

using UnityEngine;

using RPC = Solleren.TSS.RPC;

/// <summary>
/// 出撃画面を管理するビュー。
/// </summary>
public class SortieView : EventDrivenBehavior
{
	/// <summary>
	/// パネル本体の背景
	/// </summary>
	[SerializeField]
	private CommonPanelBackground background;

	[SerializeField]
	private SimpleSprite element;

	[SerializeField]
	private SortieSimpleUnitView unitView;

	[SerializeField]
	private SortieDataListView dataListView;


	/// <summary>
	/// 村選択リスト
	/// </summary>
	[SerializeField]
	private SortieVillageListView villageListView;

	[SerializeField]
	private SpriteText sortieText;

	/// <summary>
	/// 出撃ボタン
	/// </summary>
	[SerializeField]
	private UIButton sortieButton;

	/// <summary>
	/// 救援・遊撃ボタン
	/// </summary>
	[SerializeField]
	private UIButton reinforcementButton;

	/// <summary>
	/// 艦隊選択タブ
	/// </summary>
	[SerializeField]
	private SortieTabController tabController;

	/// <summary>
	/// マップビューのコントローラー
	/// </summary>
	private MapControllerBase mapController;

	/// <summary>
	/// マップの状態
	/// </summary>
	private MapModelBase mapModel;

	/// <summary>
	/// カード情報
	/// </summary>
	private CardModelBase cardModel;

	/// <summary>
	/// 選択中のタイルの情報
	/// </summary>
	private MapTileData mapTileData;

	/// <summary>
	/// 選択中タブ番号
	/// </summary>
	private int selectedTab;

	/// <summary>
	/// 出撃画面消去後のコールバック用のデリゲート定義
	/// </summary>
	public event Action HideTroopDispatch;

	/// <summary>
	/// ビューを非表示にする処理
	/// </summary>
	public event Action Hide;

	/// <summary>
	/// Exposed transforms of the deck and sortie buttons, set in Awake; the deck button is found by
	/// path under the unit view's CardArea.
	/// </summary>
	public Transform DeckButton { get; set; }

	public Transform SortieButton { get; set; }

	private void Awake()
	{
		this.DeckButton = this.unitView.transform.FindChild("CardArea").FindChild("DeckButton");
		this.SortieButton = this.sortieButton.transform;
	}

	// Use this for initialization
	private void Start()
	{
		// ボタン表示の設定
		this.reinforcementButton.Text = TermDefinition.Instance.Reinforce;
		this.sortieButton.Text = TermDefinition.Instance.Dispatch;
		this.sortieButton.SetInputDelegate(this.OnSortieButton);
		this.reinforcementButton.SetInputDelegate(this.OnReinforcementButton);
		this.background.CloseButton.SetInputDelegate(this.OnCloseButton);

		// Each subscription is paired with an AddDisposable entry holding the matching
		// unsubscribe.
		this.mapModel.SortieModel.StatusChanged += this.Reload;
		this.AddDisposable(this.mapModel.SortieModel, x => x.StatusChanged -= this.Reload);

		this.villageListView.VillageChanged += this.ChangeVillage;
		this.AddDisposable(this.villageListView, x => x.VillageChanged -= this.ChangeVillage);
	}

	/// <summary>
	/// 初期設定
	/// </summary>
	/// <param name="mapController">マップのコントローラ</param>
	/// <param name="card">カードのデータ</param>
	/// <param name="deckSceneName">部隊編成(Deck)の遷移名</param>
	public void Initialize(MapControllerBase mapController, CardModelBase card, string deckSceneName, Action hideFunc)
	{
		this.mapController = mapController;
		this.mapModel = mapController.MapModel;
		this.cardModel = card;

		// Any change to units or the battle queue triggers a full Reload.
		this.cardModel.Units.Updated += this.Units_Updated;
		this.AddDisposable(this.cardModel.Units, x => x.Updated -= this.Units_Updated);
		this.cardModel.BattleQueue.Updated += this.BattleQueue_Updated;
		this.AddDisposable(this.cardModel.BattleQueue, x => x.Updated -= this.BattleQueue_Updated);

		// 初期表示の選択中のマップタイル情報を取得
		if (this.mapModel.IsSortieView)
		{
			// When returning from the deck scene, the tile saved by the unit view's deck button is
			// restored as the target.
			var currentPoint = this.mapModel.CurrentTilePoint;
			this.SetData(currentPoint.X, currentPoint.Y, this.mapModel.MapData[currentPoint.X, currentPoint.Y]);
		}

		// Hide is replaced outright, so handlers added earlier with += are dropped.
		this.Hide = hideFunc;

		// The unit view receives Reload as the callback it runs after the card popup closes.
		this.unitView.Initialize(this.cardModel, this.mapModel, deckSceneName, this.Reload);
		this.tabController.Initialize(this.mapModel.SortieModel);
        this.dataListView.Initialize(this.mapModel, this.cardModel);
	}

	private void BattleQueue_Updated(QueueUpdateType arg1, IEnumerable<RPC.QueueBattle> arg2)
	{
		this.Reload();
	}

	private void Units_Updated(EntitySet<RPC.Unit>.EntitySetUpdateType arg1, IEnumerable<RPC.Unit> arg2)
	{
		this.Reload();
	}

	/// <summary>
	/// 出撃タイル情報を更新する
	/// </summary>
	/// <param name="tileX">タイルX</param>
	/// <param name="tileY">タイルY</param>
	/// <param name="tile">タイルデータ</param>
	public void SetData(int tileX, int tileY, MapTileData tile)
	{
		this.mapTileData = tile;
		this.mapModel.SortieModel.CurrentTileX = tileX;
		this.mapModel.SortieModel.CurrentTileY = tileY;
		// With no village on the tile, the target id is null.
		this.mapModel.SortieModel.TgtVillageId = tile.Detail != null ? (int?)tile.Detail.SimpleVillage.VillageId : null;

		// ----- ヘッダ設定 -----
		var villageName = tile.Detail != null ? tile.Detail.SimpleVillage.VillageName : TermDefinition.Instance.EmptyTile;
		var rankString = GameModel.Current.WorldMap.GetTileRankString(tile);
		// For tile (12, 34) with a village, the title reads the dispatch-target term, a colon, the
		// village name, (12,34), a space and the first two entries of rankString joined.
		// rankString therefore needs at least two entries.
		this.background.Title = TermDefinition.Instance.DispatchTarget + ":"
			                    + villageName + "(" + tileX + "," + tileY + ") " + rankString[0] + rankString[1];

		// ----- 属性アイコン -----
		var element = MapTileViewModel.GetTileElement(tile);
		// -1 means no element; any other value indexes ElementIconUVs.
		if (element == -1)
		{
			// 属性がない時はアイコンを非表示に
			this.element.Hide(true);
		}
		else
		{
			this.element.Hide(false);
			this.element.SetUVs(Constants.ElementIconUVs[element]);
		}
	}

	/// <summary>
	/// 出撃画面に表示する情報を再取得する
	/// </summary>
	public void Reload()
	{
		// A hidden screen skips the refresh, and events that arrive while it is hidden are not
		// replayed. The order is data list, then buttons and text, then the unit view.
		if (Utility.IsActive(this.gameObject))
		{
			// ユニットの出撃データを更新
			this.dataListView.OnUpdateUnitData();

			this.mapModel.SortieModel.UpdateButtonsAndText(this.mapModel.Village.CurrentVillageId, this.sortieText, this.sortieButton, this.reinforcementButton);
			this.unitView.DisplayUnit(this.mapModel.SortieModel.CurrentUnit);
		}
	}

	public void ChangeVillage(int villageId)
	{
		this.mapModel.Village.CurrentVillageId = villageId;
		// Loads the status for the new village, then resets the tab to 0; ChangeTab also writes
		// CurrentTabNo to the sortie model.
		this.mapModel.SortieModel.LoadStatus(villageId);
		// 艦隊タブの選択状態もリセットしておく
		this.selectedTab = 0;
		this.tabController.ChangeTab(this.selectedTab);
	}

	/// <summary>
	/// 出撃ビューのいらない部分を非アクティブに
	/// </summary>
	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}

		// クロスフェイドで消えるため、コールバック呼び出しだけを行う
		if (this.Hide != null)
		{
			this.Hide();
		}
	}

	/// <summary>
	/// 到着予定時刻表示用のUIListItemContainer型のオブジェクトを生成する
	/// </summary>
	/// <returns>UIListItemContainer型</returns>
	private UIListItemContainer CreateArrivalTimeTextItem()
	{
		// Each call instantiates a new arrival-time item bound to the sortie model, so each dialog
		// gets its own.
		var res = Resources.Load("Map/Prefabs/SortieArrivalTimeView", typeof(GameObject));
		var go = UnityEngine.Object.Instantiate(res) as GameObject;
		var arrivalTimeView = go.GetComponent<SortieArrivalTimeView>();
		arrivalTimeView.SetData(this.mapModel.SortieModel);
		return go.gameObject.GetComponent<UIListItemContainer>();
	}

	/// <summary>
	/// 各Viewの生成
	/// </summary>
	public void UpdateViews()
	{
		this.unitView.CreateSortieSimpleUnit();
		// Building the data rows does nothing after the first call.
		this.dataListView.CreateDispatchUnitData();
		this.villageListView.CreateVillageList(this.mapModel);

		// 出撃画面表示時は最後に編成していた艦隊を選択する
		if (this.mapModel.IsSortieView)
		{
			var unitList = this.cardModel.Units.GetByVillageId(this.mapModel.Village.CurrentVillageId);
			// Selects the tab whose index matches the editing unit's position in the village's
			// unit list; e.g. the third unit in the list gives tab 2. Not found gives -1, which
			// falls back to 0.
			var editTabNo = unitList.IndexOf(this.cardModel.GetEditingUnit());
			// unitListは6の倍数で取ってくるわけではないのでindex外を指す可能性がある
			this.selectedTab = editTabNo != -1 ? editTabNo : 0;
			// Cleared so the restore happens only once after returning from the deck scene.
			this.mapModel.IsSortieView = false;
		}
		this.tabController.ChangeTab(this.selectedTab);
	}

	/// <summary>
	/// 救援/遊撃の押下時のメソッド
	/// </summary>
	/// <param name="ptr">ポインタの情報</param>
	private void OnReinforcementButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}

		var message = TermDefinition.Instance.SortieConfirmation + "\n";
		var items = new List<IUIListObject>();
		items.Add(this.CreateArrivalTimeTextItem());
		GameModel.Current.ShowDialog(
			message + "\n",
			items,
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Accept,
				f =>
					{
						// The indicator started here is ended in Dispatch's response callback.
						GameModel.Current.IndicatorController.BeginIndicator();
						this.CloseDialog();
						// The reinforcement path uses the map model's reinforcement kind, while
						// the sortie button uses GetAttackKindID.
						this.Dispatch(this.mapModel.GetReInforcementKindID());
					}),
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Decline,
				f =>
					{
						this.CloseDialog();
					}),
			CommonDialogWindow.DialogSize.Middle);
	}

	private void Dispatch(QueueOperationKind type)
	{
		var unit = this.mapModel.SortieModel.CurrentUnit;
		var posX = this.mapModel.SortieModel.CurrentTileX;
		var posY = this.mapModel.SortieModel.CurrentTileY;

		this.cardModel.DispatchUnit(
			unit.UnitId,
			(int)type,
			posX,
			posY,
			res =>
				{
					GameModel.Current.IndicatorController.EndIndicator();
					// The unit's MoveType is set locally to match the kind sent: Attack,
					// WarAttack, ReInforcement and WarReInforcement each map to the MoveType of
					// the same name, and any other kind leaves it as it was.
					switch (type)
					{
						case QueueOperationKind.Attack:
							unit.MoveType = (int)MoveType.Attack;
							break;
						case QueueOperationKind.WarAttack:
							unit.MoveType = (int)MoveType.WarAttack;
							break;
						case QueueOperationKind.ReInforcement:
							unit.MoveType = (int)MoveType.Reinforcement;
							break;
						case QueueOperationKind.WarReInforcement:
							unit.MoveType = (int)MoveType.WarReinforcement;
							break;
					}

					// The unit view and buttons are refreshed with the updated unit before the
					// screen is hidden.
					this.unitView.DisplayUnit(unit);
					this.mapModel.SortieModel.UpdateButtonsAndText(
						this.mapModel.Village.CurrentVillageId,
						this.sortieText,
						this.sortieButton,
						this.reinforcementButton);
					if (this.Hide != null)
					{
						this.Hide();
					}
				});
	}

	/// <summary>
	/// 出撃ボタン押下時
	/// </summary>
	/// <param name="ptr">EZInputDelegate</param>
	private void OnSortieButton(ref POINTER_INFO ptr)
	{
		// タップ以外は処理しない
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}

		var position = new RPC.Position(this.mapModel.SortieModel.CurrentTileX, this.mapModel.SortieModel.CurrentTileY);
		// Only a tile that is both a base capture target and registered takes the asynchronous
		// path: the capture detail is fetched first, and the dialog opens in its callback. Every
		// other tile opens the plain dialog at once.
		if (GameModel.Current.BaseCaptureModel.CheckIfBaseCaptureTarget(this.mapTileData)
			&& GameModel.Current.BaseCaptureModel.CheckRegistration(new Point(position.X, position.Y)))
		{
			GameModel.Current.BaseCaptureModel.GetBaseCaptureDetail(position, this.ShowDispatchDialogWithBaseCaptureDetail);
		}
		else
		{
			this.ShowDispatchDialog();
		}
	}

	private void ShowDispatchDialog()
	{
		var message = TermDefinition.Instance.SortieConfirmation + "\n";
		// The warning text is appended after the confirmation line.
		message += this.mapModel.SortieModel.GetDispatchWarningText(this.mapModel, this.mapTileData);
		this.ShowDispatchDialog(message);
	}

	private void ShowDispatchDialogWithBaseCaptureDetail(RPC.BaseCaptureDetail detail)
	{
		var message = TermDefinition.Instance.SortieConfirmation + "\n";
		// The capture detail text comes before the warning text.
		message += GameModel.Current.BaseCaptureModel.GetBaseCaptureDetailText(this.mapModel, detail);
		message += this.mapModel.SortieModel.GetDispatchWarningText(this.mapModel, this.mapTileData);
		// The third button hides the screen and opens the capture target detail on the map
		// controller, which this cast requires to be a WorldMapController.
		Action<string> openTargetDetailView = (text) =>
			{
				if (this.Hide != null)
				{
					this.Hide();
				}

				((WorldMapController)this.mapController).BaseCaptureView.OpenTargetDetail(detail, true);
			};
		// Unlike the plain dialog, this one has three buttons and uses MiddleWide size with centre
		// alignment.
		GameModel.Current.Dialog.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, this.OnDispatchButton), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, this.OnCancelButton), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.BaseCaptureInformationButtonLabel, openTargetDetailView), new List<IUIListObject> { this.CreateArrivalTimeTextItem() }, CommonDialogWindow.DialogSize.MiddleWide, CommonDialogWindow.AlignmentType.Center);
	}

	private void ShowDispatchDialog(string message)
	{
        GameModel.Current.ShowDialog(message, new List<IUIListObject> { this.CreateArrivalTimeTextItem() }, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, this.OnDispatchButton), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, this.OnCancelButton), CommonDialogWindow.DialogSize.Middle);
	}

	private void OnDispatchButton(string text)
	{
		GameModel.Current.IndicatorController.BeginIndicator();
		this.CloseDialog();
		if (this.HideTroopDispatch != null)
		{
			this.HideTroopDispatch();
		}

		// The sortie button dispatches with the map model's attack kind.
		this.Dispatch(this.mapModel.GetAttackKindID());
	}

	private void OnCancelButton(string text)
	{
		this.CloseDialog();
	}

	private void CloseDialog()
	{
		// Every close, whether by accept or decline, also raises HideTroopDispatch.
		GameModel.Current.CloseDialog();
		if (this.HideTroopDispatch != null)
		{
			this.HideTroopDispatch();
		}
	}
}
