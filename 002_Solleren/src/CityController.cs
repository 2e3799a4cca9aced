/*
 * Runs the town-map screen: it turns taps on facility plots and side buttons into panels,
 * confirmation dialogs and facility-queue requests for the current village, and it spawns and
 * moves passer-by characters. Startup hooks model, web-view and camera events and registers
 * disposables that unhook them. Queue updates, synchronization and village changes all lead back
 * to refreshing the construction UIs. A facility action takes two steps: a Confirm method checks
 * the village's territory queue and, for paid variants, the charge item, then opens a dialog whose
 * left button sends an action-type string to CommonDialogLeftButtonClicked. That handler calls the
 * matching FacilityQueue or WorldMap operation using the SelectedPanelId and MasterFacilityId
 * stored by earlier taps, and DismissPanels is the shared exit that closes everything and raises
 * OnCityControllerDismiss.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure.Utils;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Views;
using UnityEngine;

/// <summary>
/// 街マップのControllerクラス
/// </summary>
public class CityController : Solleren.TSS.Infrastructure.GameEventDrivenBehavior
{
	/// <summary>
	/// 街画面UI設定ファイルのオブジェクト名定数
	/// </summary>
	public const string UI_NAME_FACILITY_CONSTRUCTION_BUTTON = "ConstructionButton";
	/// <summary>
	/// OnFacilityDetailButton compares the tapped object's transform name against these two names,
	/// so a button whose scene name differs matches neither case and the detail view receives
	/// nulls.
	/// </summary>
	public const string UI_NAME_FACILITY_DETAIL_BUTTON = "FacilityDetailButton";
	/// <summary>
	/// The action-type strings travel as the dialog left button's message argument and come back to
	/// the switch in CommonDialogLeftButtonClicked. They are compared only against these same
	/// constants, so each must stay distinct; their text has no other meaning.
	/// </summary>
	private const string ACTION_TYPE_BUILD_FACILITY = "BuildFacility";
	private const string ACTION_TYPE_EXTEND_FACILITY = "ExtendFacility";
	private const string ACTION_TYPE_CHARGE_BUILD_FACILITY = "ChargeBuildFacility";
	private const string ACTION_TYPE_CHARGE_EXTEND_FACILITY = "ChargeExtendFacility";
	private const string ACTION_TYPE_DESTROY_FACILITY = "DestoryFacility";
	private const string ACTION_TYPE_VILLAGE_TO_TERRITORY = "VillageToTerritory";
	private const string ACTION_TYPE_FINISH_CONSTRUCTION_NOW = "FinishConstructionNow";
	private const string ACTION_TYPE_REBUILD_FACILITY = "RebuildFacility";
	private const string ACTION_TYPE_CHARGE_REBUILD_FACILITY = "ChargeRebuildFacility";

	/// <summary>
	/// 施設概要パネルを表示するX座標
	/// </summary>
	private const float facilityOutlinePanelOffsetX = 120;

	/// <summary>
	/// GUIカメラのオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject guiCamera;

	/// <summary>
	/// パネル管理オブジェクト
	/// </summary>
	[SerializeField]
	private UIPanelManager panelManager;

	/// <summary>
	/// 施設の外観の説明パネルのオブジェクト
	/// </summary>
	[SerializeField]
	private UIBistateInteractivePanel facilityOutlinePanel;

	/// <summary>
	/// 施設の説明パネルのオブジェクト
	/// </summary>
	[SerializeField]
	private UIBistateInteractivePanel facilityDetailPanel;

	/// <summary>
	/// 街作りパネルのオブジェクト
	/// </summary>
	[SerializeField]
	private UIBistateInteractivePanel constructionPanel;

	/// <summary>
	/// 施設キューパネルのオブジェクト
	/// </summary>
	[SerializeField]
	private UIBistateInteractivePanel facilityQueuePanel;

	/// <summary>
	/// 世界地図パネルのオブジェクト
	/// </summary>
	[SerializeField]
	private UIBistateInteractivePanel villageListPanel;

	/// <summary>
	/// 攻撃パネルのオブジェクト
	/// </summary>
	[SerializeField]
	private UIBistateInteractivePanel battleQueuePanel;

	/// <summary>
	/// 通行人の親オブジェクト
	/// </summary>
	[SerializeField]
	private GameObject characterRoot;

	/// <summary>
	/// 街作りメニュー画面
	/// </summary>
	public ConstructionMenuView ConstructionMenuView
	{
		get;
		private set;
	}

	/// <summary>
	/// ショップ購入時に使用する施設ID
	/// </summary>
	public int MasterFacilityId
	{
		// Set only when a construction-menu item's detail button is tapped. The build
		// confirmations and the Build calls read it later, so it keeps the last tapped item until
		// another one replaces it.
		get;
		private set;
	}

	/// <summary>
	/// 選択した施設パネル
	/// </summary>
	public int SelectedPanelId
	{
		// Set on every release over a facility plot, even when the tap is then ignored. Extend,
		// rebuild, destroy and the village-to-territory choice all act on this plot, and the value
		// 1 switches destroy to the village-to-territory action.
		get;
		private set;
	}

	/// <summary>
	/// 施設の外観の説明パネルの座標
	/// </summary>
	public Vector3 FacilityOutlinePanelPOS
	{
		get
		{
			// Returns the world position, while ShowFacilityOutlineWindow moves the panel through
			// its local position.
			return facilityOutlinePanel.transform.position;
		}
	}

	/// <summary>
	/// 終了イベント
	/// </summary>
	public event Action OnCityControllerDismiss;

	/// <summary>
	/// チュートリアルクエスト発動イベント
	/// </summary>
	public event Action<Tutorial> OnCheckTutorialQuest;

	/// <summary>
	/// 施設画面UIのスクリプトオブジェクト
	/// </summary>
	private FacilityView facilityView;

	/// <summary>
	/// カメラ制御クラスのオブジェクト
	/// </summary>
	private CameraController cameraController;

	/// <summary>
	/// ゲームモデルの登録
	/// </summary>
	/// <param name="model">ゲームモデル</param>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		// Both subscribe methods read GameModel.Current instead of their argument, so the removal
		// below detaches the same handlers only while Current is still the same object.
		CityModel CityModel = GameModel.Current.City;
		//施設キューが更新された
		CityModel.FacilityQueue.Updated += OnFacilityQueueUpdated;
		GameModel.Current.WorldMap.Village.CurrentVillegeChanged += OnCurrentVillegeChanged;
	}

	/// <summary>
	/// ゲームモデルの登録解除
	/// </summary>
	/// <param name="model">ゲームモデル</param>
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		CityModel CityModel = GameModel.Current.City;
		//施設キューが更新された
		CityModel.FacilityQueue.Updated -= OnFacilityQueueUpdated;
		GameModel.Current.WorldMap.Village.CurrentVillegeChanged -= OnCurrentVillegeChanged;
	}

	/// <summary>
	/// スタート
	/// </summary>
	private void Start()
	{
		// Startup runs before the BGM starts.
		Startup();
		SoundController.PlayGameBgm();
	}

	/// <summary>
	/// 起動
	/// </summary>
	private void Startup()
	{
		panelManager = panelManager.GetComponent<UIPanelManager>();
		// Camera.main must carry a CameraController, because the event hookup further down uses it
		// without a check.
		cameraController = Camera.main.GetComponent<CameraController>();
		SetGame(GameModel.Current);
		// Each event hookup here is paired with AddDisposable, whose action removes the same
		// handler, so detaching is left to the base class's disposal list.
		GameModel.Current.Synchronized += OnSynchronized;
		AddDisposable(
			GameModel.Current,
			(x) =>
			{
				x.Synchronized -= OnSynchronized;
			});

		GameModel.Current.WebViewController.Opened += DismissPanels;
		AddDisposable(
			GameModel.Current.WebViewController,
			(x) =>
			{
				x.Opened -= DismissPanels;
			});

		cameraController.CameraStateChanged += OnCameraStateChanged;
		AddDisposable(
			cameraController,
			(x) =>
			{
				x.CameraStateChanged -= OnCameraStateChanged;
			});

		// This closes any panel or dialog left open before the menu is built, and it also raises
		// OnCityControllerDismiss once at startup.
		DismissPanels();

		// The construction menu is started, filled with the current village's data and then
		// hidden. ShowConstructionWindow later shows it with BringIn.
		ConstructionMenuView = constructionPanel.GetComponent<ConstructionMenuView>();
		ConstructionMenuView.Startup();
		ConstructionMenuView.SetConstructionData();
		Utility.SetActive(ConstructionMenuView.gameObject, false);

		CheckTutorialQuest(Solleren.TSS.ViewModels.TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator));
		// This runs once per Startup, so a fame unlock is only checked when the screen starts.
		CheckFameForNewVillage();
		InitializeVillageListPanel();

		// The battle queue view gets null as its second argument and OnAttackButton as its
		// side-button handler.
		battleQueuePanel.GetComponent<BattleQueueView>().Initialize(
			GameModel.Current.Card,
			null,
			GameModel.Current.WorldMap,
			Constants.SideButtonPosition.AttackButtonPos,
			OnAttackButton
		);
	}

	private void InitializeVillageListPanel()
	{
		// The village list reuses OnAreaButton as its side-button handler and DismissPanels as its
		// close action. The lambda is the village-selection callback.
		VillageListView View = villageListPanel.GetComponent<VillageListView>();
		View.Initialize(
			GameModel.Current.WorldMap,
			Constants.SideButtonPosition.VillageListPanelButtonPos,
			OnAreaButton,
			DismissPanels,
			villageId =>
			{
				// The switch happens inside the fade-out callback, while the screen is covered.
				// Passers are cleared before CurrentVillageId changes, so walkers from the old
				// village do not stay in the new one.
				var Fader = GameModel.Current.Fader;
				// フェード開始
				Fader.FadeOut(
					"DefaultScreen",
					() =>
					{
						ClearPassers();
						GameModel.Current.WorldMap.Village.CurrentVillageId = villageId;
						Fader.FadeIn();
					}
				);
			},
			false
		);

		//村リスト右下に「村管理ボタン」を追加
		var Obj = Instantiate(Resources.Load("Buttons/Prefabs/ManageVillageButton")) as GameObject;
		// Assigning transform.parent keeps the world transform, so local position and scale are
		// set afterwards. The button sits 94 units to the right inside BottomContainer, slightly
		// in front (z -0.1), at unit scale.
		Obj.transform.parent = View.BottomContainer.transform;
		Obj.transform.localPosition = new Vector3(94.0f, 0.0f, -0.1f);
		Obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Obj.GetComponent<ManageVillageButton>().Initialize();
	}

	/// <summary>
	/// 施設キュー更新イベントハンドラ
	/// </summary>
	/// <param name="type">更新された種類</param>
	/// <param name="items">更新された対象</param>
	private void OnFacilityQueueUpdated(QueueUpdateType type, IEnumerable<QueueFacility> items)
	{
		// A single refresh is enough however many items match, so the loop breaks at the first
		// item for the current village. Empty input or items for other villages change nothing,
		// and the update type is not used.
		foreach (var queue in items)
		{
			if (queue.VillageId == GameModel.Current.WorldMap.Village.CurrentVillageId)
			{
				UpdateConstructionUIs();
				break;
			}
		}
	}

	/// <summary>
	/// 同期イベントハンドラ
	/// </summary>
	private void OnSynchronized()
	{
		// After any synchronization the same refresh runs, whatever was synchronized.
		UpdateConstructionUIs();
	}

	/// <summary>
	/// 村更新イベントハンドラ
	/// </summary>
	/// <param name="village">村モデル</param>
	private void OnCurrentVillegeChanged(IVillage village)
	{
		// On a village change only the menu data and the queue panel are reloaded; open outline or
		// detail panels are left as they are.
		ConstructionMenuView.SetConstructionData();
		facilityQueuePanel.GetComponent<FacilityQueueView>().UpdateFacilityQueuePanel();
	}

	/// <summary>
	/// 施設作成系のUIを更新
	/// </summary>
	private void UpdateConstructionUIs()
	{
		// Only panels whose GameObject is active are reloaded, while the menu data is refreshed
		// even when the menu is hidden.
		if (facilityOutlinePanel.gameObject.IsActive())
		{
			var view = facilityOutlinePanel.GetComponent<FacilityOutlineView>();
			view.Reload();
		}
		if (facilityDetailPanel.gameObject.IsActive())
		{
			var view = facilityDetailPanel.GetComponent<FacilityDetailView>();
			view.Reload();
		}
		ConstructionMenuView.SetConstructionData();
	}

	/// <summary>
	/// カメラ状態変更イベントハンドラ
	/// </summary>
	/// <param name="state">状態</param>
	private void OnCameraStateChanged(CameraController.CameraStates state)
	{
		// Any camera state except Program and Stop closes the manager's panels. constructionPanel
		// is not managed by panelManager, so it stays open here.
		if (state != CameraController.CameraStates.Program &&
			state != CameraController.CameraStates.Stop)
		{
			panelManager.Dismiss();
		}
	}

	public void CreateNewPasserBy()
	{
		// When the current village is not a Village, no passer is created.
		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
		if (village == null)
		{
			return;
		}

		const int max = 20;
		// The passer limit is population / 25 in integer division, capped at 20. For example
		// population 260 gives 10, 600 gives 24 and is capped to 20, and under 25 gives 0, so
		// nobody walks.
		var num = Math.Min(max, (village.Population / 25));
		// Dead passers are pruned first so the count compares only living ones against the limit.
		passers.RemoveAll(e => !e.IsAlive);
		if (passers.Count >= num)
		{
			return;
		}

		// Next(0, 7) returns 0 to 6. The same number selects the character prefab variant and its
		// speed range in the switch below.
		var random = _rnd.Next(0, 7);
		var AnimationObject = new AnimationObject("City/Prefabs/Character", random);
		var Path = CityPasserByAnimation.GetPath(_rnd, village.ExtensionFlg);

		// The character is parented under characterRoot with the world transform kept.
		AnimationObject.gameObject.SetParent(characterRoot, true);
		double minSpeed = 0.05;
		double maxSpeed = 0.25;
		switch (random)
		{
			case 0:
				minSpeed = 0.12;
				maxSpeed = 0.20;
				break;
			case 1:
				minSpeed = 0.18;
				maxSpeed = 0.25;
				break;
			case 2:
				minSpeed = 0.15;
				maxSpeed = 0.18;
				break;
			case 3:
				minSpeed = 0.10;
				maxSpeed = 0.12;
				break;
			case 4:
				minSpeed = 0.12;
				maxSpeed = 0.15;
				break;
			case 5:
				minSpeed = 0.08;
				maxSpeed = 0.10;
				break;
			case 6:
				minSpeed = 0.12;
				maxSpeed = 0.15;
				break;
		}
		// The speed is uniform in [min, max). For example, case 3 with NextDouble 0.5 gives 0.10 +
		// 0.5 × 0.02 = 0.11.
		var coefficient = _rnd.NextDouble() * (maxSpeed - minSpeed) + minSpeed;

		// The passer is listed before its coroutine starts, so ClearPassers can dispose it while
		// it is still walking.
		passers.Add(AnimationObject);
		StartCoroutine(PathAnimator.CreateCoroutine(AnimationObject, coefficient, Path.ToArray()));
	}

	/// <summary>
	/// Holds every spawned passer until it is pruned for not being alive or disposed by
	/// ClearPassers.
	/// </summary>
	private readonly List<IAnimationObject> passers = new List<IAnimationObject>();

	public void UpdatePasserBy()
	{
		// This is a countdown in fixed steps. Because the decrement runs right after a reset, a
		// reset to 200 makes the next spawn attempt come exactly 200 calls later. _nextCreation
		// starts at 0, so the first call attempts a spawn, and an attempt that spawns nobody still
		// restarts the countdown.
		if (_nextCreation <= 0)
		{
			CreateNewPasserBy();
			_nextCreation = _rnd.Next(200, 400);
		}
		_nextCreation--;
	}

	public void ClearPassers()
	{
		// Each passer is disposed before the list is emptied, so no entry is left pointing at a
		// disposed object.
		foreach (var passer in passers)
		{
			passer.Dispose();
		}
		passers.Clear();
	}

	/// <summary>
	/// フレーム遅延処理
	/// </summary>
	private void FixedUpdate()
	{
		// Passer timing is counted in fixed-timestep calls, not rendered frames.
		UpdatePasserBy();
	}

	/// <summary>
	/// 施設ボタン
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void OnFacilityButton(ref POINTER_INFO ptr)
	{
		// Only a release counts; press and drag events are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			// Dismissing first also deselects the previously selected facility view before
			// facilityView is replaced.
			DismissPanels();
			Vector3 facilityPos = ptr.origPos;
			// The FacilityView sits on the tapped object's parent. It is kept in a field so
			// DismissPanels can deselect it later.
			facilityView = ptr.targetObj.transform.parent.GetComponent<FacilityView>();
			SelectedPanelId = facilityView.PanelId;

			// The current village must be a Village here, and an empty plot returns a null
			// facility and so a null master.
			var Village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
			var Facility = Village.GetFacility(SelectedPanelId);
			var FacilityMaster = Facility != null ? GameModel.Current.Master.GetFacilityMaster(Facility.FacilityId) : null;

			//素材エリアタップの場合何もしない
			if (FacilityMaster != null && FacilityMaster.IsMaterial == true)
			{
				return;
			}

			// タップした施設が範囲外の場合は無視する
			if (!UnityEngine.Camera.main.pixelRect.Contains(ptr.devicePos))
			{
				return;
			}

			// An empty plot opens the construction menu, and an occupied one opens the outline
			// panel.
			if (Facility == null)
			{
				ShowConstructionWindow();
			}
			else
			{
				ShowFacilityOutlineWindow(facilityPos);
			}
			facilityView.OnFacilitySelected(true);
		}
	}

	//施設建設パネルを表示する
	private void ShowConstructionWindow()
	{
		//トランジション経過時間設定
		var MoveTransition = constructionPanel.Transitions.list[0].animParams[0];
		// The slide uses the first animation of the first transition. It is set to 0 seconds when
		// the panel is already active, so tapping another empty plot does not replay the slide,
		// and to 0.5 seconds otherwise.
		if (constructionPanel.gameObject.IsActive())
		{
			MoveTransition.duration = 0;
		}
		else
		{
			MoveTransition.duration = 0.5f;
		}
		var SlidePanel = constructionPanel as UIPanelBase;
		// The panel is brought in directly, not through panelManager, which is why DismissPanels
		// dismisses it separately.
		SlidePanel.BringIn();
		CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionIndicator));
	}

	//施設概要パネルを表示する
	private void ShowFacilityOutlineWindow(Vector3 facilityPos)
	{
		panelManager.BringIn(facilityOutlinePanel);
		// Only called for a non-null facility, so the lookup by SelectedPanelId finds one.
		var Facilitydata = (GameModel.Current.WorldMap.Village.CurrentVillage as Village).GetFacility(SelectedPanelId);
		var facilityMaster = GameModel.Current.Master.GetFacilityMaster(Facilitydata.FacilityId);
		var view = facilityOutlinePanel.GetComponent<FacilityOutlineView>();
		view.SetFacilityOutline(facilityMaster, Facilitydata);

		//施設概要パネルと施設建設パネルのレイアウトが被らないように
		//施設の座標から施設概要パネルを左右どちらに表示するかを決めている。
		Vector3 defaultFacilityPos = facilityOutlinePanel.transform.localPosition;
		// The tap position is turned into viewport coordinates, where x runs from 0 on the left to
		// 1 on the right. In the right half the panel is placed at local x -120, otherwise at
		// +120; y and z keep the panel's current local values. For example, a tap at viewport x
		// 0.7 gives local x -120.
		Vector3 adjustLocalPos = guiCamera.camera.ScreenToViewportPoint(facilityPos);
		Vector3 applyLocalPos = new Vector3();

		if (adjustLocalPos.x > 0.5)
		{
			applyLocalPos = new Vector3(-facilityOutlinePanelOffsetX, defaultFacilityPos.y, defaultFacilityPos.z);
		}
		else
		{
			applyLocalPos = new Vector3(facilityOutlinePanelOffsetX, defaultFacilityPos.y, defaultFacilityPos.z);
		}
		facilityOutlinePanel.transform.localPosition = applyLocalPos;

		CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionOutlinePanelIndicator));
	}

	/// <summary>
	/// 施設概要詳細ボタン
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void OnFacilityDetailButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			// The detail panel opens before the switch decides what it will show.
			panelManager.BringIn(facilityDetailPanel);

			// 建設待ちは特殊的に施設概要処理。そうでない場合は通常どおり処理する
			FacilityMaster facilityMaster = null;
			Facility facility = null;
			string uiName = null;

			// The tapped object's name decides the source. A construction-menu item has no
			// facility yet, so only the master is passed, and an existing facility supplies both.
			switch (ptr.targetObj.transform.name)
			{
				case UI_NAME_FACILITY_CONSTRUCTION_BUTTON:
					{
						UIButton button = (UIButton)ptr.targetObj;
						// The list item container's data is the menu row, and its FacilityId
						// becomes MasterFacilityId for the later build confirmation.
						var data = (ConstructionMenuView.QueueItemListObject)button.transform.parent.GetComponent<UIListItemContainer>().data;
						MasterFacilityId = data.FacilityId;
						facilityMaster = GameModel.Current.Master.GetFacilityMaster(MasterFacilityId);
						uiName = UI_NAME_FACILITY_CONSTRUCTION_BUTTON;
					}
					break;
				case UI_NAME_FACILITY_DETAIL_BUTTON:
					{
						facility = (GameModel.Current.WorldMap.Village.CurrentVillage as Village).GetFacility(SelectedPanelId);
						facilityMaster = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
						uiName = UI_NAME_FACILITY_DETAIL_BUTTON;
					}
					break;
			}

			var view = facilityDetailPanel.GetComponent<FacilityDetailView>();
			view.SetFacilityDetail(uiName, facilityMaster, facility);
			CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DecisionIndicator));
		}
	}

	private void PopUpConfirmDialog(string message, string actionType)
	{
		// The dialog buttons dispatch by method name to this GameObject. The left button sends
		// actionType to CommonDialogLeftButtonClicked and the right one calls
		// CommonDialogRightButtonClicked, so those methods must keep these names.
		HideTutorial();
		GameModel.Current.ShowDialog(
			message,
			new CommonDialogWindow.ButtonBlockSendMessage(null, "CommonDialogLeftButtonClicked", actionType, gameObject),
			new CommonDialogWindow.ButtonBlockSendMessage(null, "CommonDialogRightButtonClicked", null, gameObject));
	}
	private void PopUpConfirmDialog(string message, string acceptText, string declineText, Action accept, Action decline)
	{
		// Each button runs its optional action, skipped when null, and then closes the dialog.
		var acceptButton = new CommonDialogWindow.ButtonStruct(
			acceptText,
			(f) =>
			{
				if (accept != null)
				{
					accept();
				}
				GameModel.Current.CloseDialog();
			}, null);
		var declineButton = new CommonDialogWindow.ButtonStruct(
			declineText,
			(f) =>
			{
				if (decline != null)
				{
					decline();
				}
				GameModel.Current.CloseDialog();
			}, null);
		GameModel.Current.ShowDialog(
			message,
			acceptButton,
			declineButton);
	}

	private void PopUpMessageDialog(string message)
	{
		// A single accept button that only closes the dialog.
		GameModel.Current.ShowDialog(
			message,
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Accept,
				(x) =>
				{
					GameModel.Current.CloseDialog();
				}, null),
			null);
	}

	/// <summary>
	/// 行動ボタン
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void OnActionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			DismissPanels();
			panelManager.BringIn(facilityQueuePanel);
			var view = facilityQueuePanel.GetComponent<FacilityQueueView>();
			// The finish-now button's input delegate is set each time the panel opens, so it
			// routes to ConfirmFinishConstructionNow.
			view.FinishConstructionNowButton.SetInputDelegate(ConfirmFinishConstructionNow);
			view.UpdateFacilityQueuePanel();
		}
	}

	/// <summary>
	/// エリアボタン
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void OnAreaButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			DismissPanels();
			panelManager.BringIn(villageListPanel);
			var view = villageListPanel.GetComponent<VillageListView>();
			// The list is shown with the current village passed in.
			view.ShowVillageList(GameModel.Current.WorldMap.Village.CurrentVillageId);
		}
	}

	/// <summary>
	/// 出撃ボタン
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void OnAttackButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			DismissPanels();
			panelManager.BringIn(battleQueuePanel);
			// The view receives a callback that closes all panels.
			battleQueuePanel.GetComponent<BattleQueueView>().UpdateBattleQueuePanel(() => DismissPanels());
		}
	}

	/// <summary>
	/// 施設建設確認
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void ConfirmBuildFacility(ref POINTER_INFO ptr)
	{
		// The ref overloads are input delegates that act only on release. The private overloads
		// hold the checks.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			ConfirmBuildFacility();
		}
	}

	private void ConfirmBuildFacility()
	{
		// A territory-queue entry for this village with OperationKindId 205 blocks the action with
		// the ThisVillageChanging message. Every confirm path except destroy repeats this guard.
		var Queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);

		if (Queue != null && Queue.OperationKindId == 205)
		{
			PopUpMessageDialog(TermDefinition.Instance.ThisVillageChanging);
		}
		else
		{
			// MasterFacilityId must already have been set by a construction-menu detail tap.
			var facilityMaster = GameModel.Current.Master.GetFacilityMaster(MasterFacilityId);
			string message = string.Format(TermDefinition.Instance.BuildFacilityConfirmation, facilityMaster.FacilityName);
			PopUpConfirmDialog(message, ACTION_TYPE_BUILD_FACILITY);
			CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.ConfirmButtonIndicator));
		}
	}

	/// <summary>
	/// 課金施設建設確認
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void ConfirmChargeBuildFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			ConfirmChargeBuildFacility();
		}
	}

	/// <summary>
	/// One generator serves the passer variant, path, speed and spawn interval.
	/// </summary>
	private readonly System.Random _rnd = new System.Random();
	private int _nextCreation = 0;

	private void ConfirmChargeBuildFacility()
	{
		// Checks go in a fixed order: the territory operation, then a facility queue still
		// reloading, then the charge item's availability and CP. Only when all pass is the dialog
		// shown.
		var Queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);

		if (Queue != null && Queue.OperationKindId == 205)
		{
			PopUpMessageDialog(TermDefinition.Instance.ThisVillageChanging);
		}
		else if (HasWaitFacilityQueue(GameModel.Current.WorldMap.Village.CurrentVillageId))
		{
			PopUpMessageDialog(TermDefinition.Instance.WaitReloadFacilityQueue);
		}
		else
		{
			UseChargeItem(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE, x =>
			{
				var facilityMaster = GameModel.Current.Master.GetFacilityMaster(MasterFacilityId);
				// The format takes the facility name as {0} and the item price as {1}.
				string message = string.Format(TermDefinition.Instance.ChargeBuildFacilityConfirmation, facilityMaster.FacilityName, x.Price);
				PopUpConfirmDialog(message, ACTION_TYPE_CHARGE_BUILD_FACILITY);
			});
		}
	}

	/// <summary>
	/// 施設増築確認
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void ConfirmExtendFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			ConfirmExtendFacility();
		}
	}

	private void ConfirmExtendFacility()
	{
		var Queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);

		if (Queue != null && Queue.OperationKindId == 205)
		{
			PopUpMessageDialog(TermDefinition.Instance.ThisVillageChanging);
		}
		else
		{
			// SelectedPanelId must point at an existing facility in the current village.
			var facility = (GameModel.Current.WorldMap.Village.CurrentVillage as Village).GetFacility(SelectedPanelId);
			var facilityMaster = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
			string message = string.Format(TermDefinition.Instance.ExtendFacilityConfirmation, facilityMaster.FacilityName);
			PopUpConfirmDialog(message, ACTION_TYPE_EXTEND_FACILITY);
			CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.ConfirmButtonIndicator));
		}
	}

	/// <summary>
	/// 課金施設増築確認
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void ConfirmChargeExtendFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			ConfirmChargeExtendFacility();
		}
	}

	private void ConfirmChargeExtendFacility()
	{
		var Queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);

		if (Queue != null && Queue.OperationKindId == 205)
		{
			PopUpMessageDialog(TermDefinition.Instance.ThisVillageChanging);
		}
		else if (HasWaitFacilityQueue(GameModel.Current.WorldMap.Village.CurrentVillageId))
		{
			PopUpMessageDialog(TermDefinition.Instance.WaitReloadFacilityQueue);
		}
		else
		{
			UseChargeItem(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE, x =>
			{
				var facility = (GameModel.Current.WorldMap.Village.CurrentVillage as Village).GetFacility(SelectedPanelId);
				var facilityMaster = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
				// Two line breaks and the NotComeBackCP text follow the confirmation, and the name
				// and price fill the combined format.
				string message = string.Format(TermDefinition.Instance.ChargeExtendFacilityConfirmation + "\n\n" + TermDefinition.Instance.NotComeBackCP, facilityMaster.FacilityName, x.Price); ;
				PopUpConfirmDialog(message, ACTION_TYPE_CHARGE_EXTEND_FACILITY);
			});
		}
	}

	/// <summary>
	/// 施設改築確認
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void ConfirmRebuildFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			ConfirmRebuildFacility();
		}
	}

	private void ConfirmRebuildFacility()
	{
		var Queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);

		if (Queue != null && Queue.OperationKindId == 205)
		{
			PopUpMessageDialog(TermDefinition.Instance.ThisVillageChanging);
		}
		else
		{
			var facility = (GameModel.Current.WorldMap.Village.CurrentVillage as Village).GetFacility(SelectedPanelId);
			var beforeFacilityMaster = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
			// Value throws when the master has no rebuild target, so rebuild must only be offered
			// for facilities that have one.
			var afterFacilityMaster = GameModel.Current.Master.GetFacilityMaster(beforeFacilityMaster.RebuildFacilityId.Value);

			// {0} is the current facility name and {1} the name after rebuilding.
			string message = string.Format(TermDefinition.Instance.RebuildFacilityConfirmation, beforeFacilityMaster.FacilityName, afterFacilityMaster.FacilityName);
			PopUpConfirmDialog(message, ACTION_TYPE_REBUILD_FACILITY);
		}
	}

	/// <summary>
	/// 課金施設改築確認
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void ConfirmChargeRebuildFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			ConfirmChargeRebuildFacility();
		}
	}

	private void ConfirmChargeRebuildFacility()
	{
		var Queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);

		if (Queue != null && Queue.OperationKindId == 205)
		{
			PopUpMessageDialog(TermDefinition.Instance.ThisVillageChanging);
		}
		else if (HasWaitFacilityQueue(GameModel.Current.WorldMap.Village.CurrentVillageId))
		{
			PopUpMessageDialog(TermDefinition.Instance.WaitReloadFacilityQueue);
		}
		else
		{
			UseChargeItem(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE, x =>
			{
				var facility = (GameModel.Current.WorldMap.Village.CurrentVillage as Village).GetFacility(SelectedPanelId);
				var beforeFacilityMaster = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
				// The paid message shows only the current facility name and the price.
				string message = string.Format(TermDefinition.Instance.ChargeRebuildFacilityConfirmation + "\n\n" + TermDefinition.Instance.NotComeBackCP, beforeFacilityMaster.FacilityName, x.Price);
				PopUpConfirmDialog(message, ACTION_TYPE_CHARGE_REBUILD_FACILITY);
			});
		}
	}

	private bool HasWaitFacilityQueue(int villageId)
	{
		// Returns true as soon as any ordered queue item for the village has a ReloadTime above 0.
		// Null or zero counts as not waiting, and an empty queue gives false.
		var queus = GameModel.Current.City.FacilityQueue.GetOrderedItems(villageId);
		foreach (var q in queus)
		{
			if (q.ReloadTime != null && q.ReloadTime.HasValue && q.ReloadTime > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 即時完成確認
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	private void ConfirmFinishConstructionNow(ref POINTER_INFO ptr)
	{
		// Private, but reachable as the input delegate set in OnActionButton. Unlike the paid
		// build, extend and rebuild paths, it does not check for a reloading queue.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			var Queue = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);

			if (Queue != null && Queue.OperationKindId == 205)
			{
				PopUpMessageDialog(TermDefinition.Instance.ThisVillageChanging);
			}
			else
			{
				UseChargeItem(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_EXEC_QUEUE, x =>
				{
					string message = string.Format(TermDefinition.Instance.FinishConstructionNowConfirmation, GameModel.Current.WorldMap.Village.CurrentVillage.VillageName, x.Price);
					PopUpConfirmDialog(message, ACTION_TYPE_FINISH_CONSTRUCTION_NOW);
				});
			}
		}
	}

	private void UseChargeItem(ChargeItemMaster.ItemId itemId, Action<ChargeItemMaster> action)
	{
		// A missing or unsold item shows the sold-out message. CP below the price leads to the
		// shop popup when the user has CP for sale, or otherwise to a close-only notice. CP equal
		// to the price passes: with price 100, 100 CP continues and 99 does not.
		var itemMaster = GameModel.Current.Master.GetChargeMaster(itemId);
		if (itemMaster == null || itemMaster.IsSold == false)
		{
			PopUpMessageDialog(TermDefinition.Instance.SoldOutChargeItem);
		}
		else if (GameModel.Current.User.UserPoint.Cp < itemMaster.Price)
		{
			if (GameModel.Current.User.IsSoldCp)
			{
				GameModel.Current.ShopNotEnoughCPPopup(itemMaster.Price);
			}
			else
			{
				// The notice has no left button and puts Close in the second button slot.
				GameModel.Current.ShowDialog(TermDefinition.Instance.LackOfCP,
											 null,
											 new CommonDialogWindow.ButtonStruct(
											 TermDefinition.Instance.Close,
												 (f) =>
												 {
													 GameModel.Current.CloseDialog();
												 }, null), null);
			}
		}
		else
		{
			action(itemMaster);
		}
	}

	/// <summary>
	/// 施設解体確認
	/// </summary>
	/// <param name="ptr">ポインタ情報</param>
	public void ConfirmDestroyFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			// Panel 1 offers the village-to-territory action instead of a plain destroy; both use
			// the same message, and neither checks the territory queue first.
			if (this.SelectedPanelId == 1)
			{
				//村小屋解体⇒村を領地化
				var message = TermDefinition.Instance.DestroyFacilityConfirmation;
				PopUpConfirmDialog(message, ACTION_TYPE_VILLAGE_TO_TERRITORY);
			}
			else
			{
				var message = TermDefinition.Instance.DestroyFacilityConfirmation;
				PopUpConfirmDialog(message, ACTION_TYPE_DESTROY_FACILITY);
			}
		}
	}

	/// <summary>
	/// 施設コマンドパネルで、左のボタンをクリックしたときのメッセージ
	/// </summary>
	private void CommonDialogLeftButtonClicked(string actionType)
	{
		// The village is read when the button is clicked, not when the dialog opened. Paid
		// variants pass true as the last argument, and only the unpaid build and extend also clear
		// the tutorial.
		var city = GameModel.Current.City;
		var villageId = GameModel.Current.WorldMap.Village.CurrentVillageId;
		var worldMapModel = GameModel.Current.WorldMap;

		switch (actionType)
		{
			case ACTION_TYPE_BUILD_FACILITY:
				//チュートリアル用の処理
				HideTutorial();
				city.FacilityQueue.Build(villageId, SelectedPanelId, MasterFacilityId, false);
				break;

			case ACTION_TYPE_EXTEND_FACILITY:
				//チュートリアル用の処理
				HideTutorial();
				city.FacilityQueue.Extend(villageId, SelectedPanelId, false);
				break;

			case ACTION_TYPE_CHARGE_BUILD_FACILITY:
				city.FacilityQueue.Build(villageId, SelectedPanelId, MasterFacilityId, true);
				break;

			case ACTION_TYPE_CHARGE_EXTEND_FACILITY:
				city.FacilityQueue.Extend(villageId, SelectedPanelId, true);
				break;

			case ACTION_TYPE_DESTROY_FACILITY:
				city.FacilityQueue.Destroy(villageId, SelectedPanelId);
				break;

			case ACTION_TYPE_VILLAGE_TO_TERRITORY:
				worldMapModel.VillageToTerritory(villageId);
				break;

			case ACTION_TYPE_FINISH_CONSTRUCTION_NOW:
				city.FacilityQueue.FinishConstructionNow(villageId);
				break;

			case ACTION_TYPE_REBUILD_FACILITY:
				{
					// The rebuild target is looked up again from the master at click time, through
					// Villages.GetById rather than CurrentVillage.
					var facility = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(villageId).GetFacility(SelectedPanelId);
					int nextFacilityId = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId).RebuildFacilityId.Value;
					city.FacilityQueue.Rebuild(villageId, SelectedPanelId, nextFacilityId, false);
				}
				break;

			case ACTION_TYPE_CHARGE_REBUILD_FACILITY:
				{
					var facility = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(villageId).GetFacility(SelectedPanelId);
					int nextFacilityId = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId).RebuildFacilityId.Value;
					city.FacilityQueue.Rebuild(villageId, SelectedPanelId, nextFacilityId, true);
				}
				break;
		}

		// Every action type, including one that matches no case, ends by closing all panels and
		// the dialog.
		DismissPanels();
	}

	/// <summary>
	/// 施設コマンドパネルで、右のボタンをクリックしたときのメッセージ
	/// </summary>
	private void CommonDialogRightButtonClicked()
	{
		// Declining only closes the panels; no model call is made.
		DismissPanels();
	}

	/// <summary>
	/// 戻るボタンイベントハンドラ
	/// </summary>
	private void BackButtonClicked()
	{
		panelManager.MoveBack();
	}

	public void DismissManagedPanels()
	{
		// Closes only the manager's panels and leaves the construction panel, the selection, the
		// dialog and the dismiss event untouched.
		panelManager.Dismiss();
	}
	public void DismissPanels()
	{
		// The construction panel is dismissed on its own because it is brought in outside
		// panelManager.
		constructionPanel.Dismiss();
		panelManager.Dismiss();
		// Unity's object test is false for null or destroyed views. The field is not cleared, so
		// later calls deselect the same view again.
		if (facilityView)
		{
			facilityView.OnFacilitySelected(false);
		}
		GameModel.Current.CloseDialog();
		//街マップが表示されなくなった
		if (OnCityControllerDismiss != null)
		{
			OnCityControllerDismiss();
		}
	}

	/// <summary>
	/// 新しい村の拡張条件クリアした時の処理
	/// </summary>
	private void CheckFameForNewVillage()
	{
		var requireFameForVillageMaster = GameModel.Current.Master.RequireFameForVillageMaster;
		var nextVillageIndex = GameModel.Current.City.GetNextVillageIndex();
		// Unlocks only when total fame is strictly above the requirement at the next index, and
		// the unlock number is that index plus one. For example, with index 2, a requirement of
		// 500 and fame 501, it calls UnlockNewVillage(3); fame of exactly 500 unlocks nothing.
		if (nextVillageIndex != null)
		{
			if (GameModel.Current.City.ResourceStatus.Fame.Total > requireFameForVillageMaster[(int)nextVillageIndex])
			{ //拡張条件クリア
				GameModel.Current.Advice.UnlockNewVillage((int)nextVillageIndex + 1);
			}
		}
	}

	public void CheckTutorialQuest(Tutorial tutorial)
	{
		// Forwards the tutorial to subscribers when there are any. HideTutorial sends null through
		// the same event.
		if (OnCheckTutorialQuest != null)
		{
			OnCheckTutorialQuest(tutorial);
		}
	}

	//施設概要パネル/施設詳細パネルのどちらかが表示されているかどうか
	public bool GetFacilityPanelActive()
	{
		// True when either the detail or the outline panel's GameObject is active.
		return facilityDetailPanel.gameObject.IsActive() || facilityOutlinePanel.gameObject.IsActive();
	}

	// チュートリアル表示を消します
	public void HideTutorial()
	{
		CheckTutorialQuest(null);
	}
}
