/*
 * Builds and wires the side panel of the war map screen. Initialize instantiates the report, home,
 * deck and ranking buttons under sidePanelButtons at fixed positions, initializes the battle
 * queue, ranking, tactics and village list views with their tap handlers and the shared
 * DismissPanels callback, and starts the ranking poll coroutine. Taps open panels through the
 * UIPanelManager, change scenes or open a web view. Start binds the component to the current game
 * through SetGame, which drives SubscribeModel so the report count label follows the war model.
 * The home and deck buttons act differently in a strife than in a war.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

public class WarSidePanelController : GameEventDrivenBehavior
{
	/// <summary>
	/// Positions are read once, when the class is first used, from the shared side-button
	/// constants.
	/// </summary>
	private static readonly Vector3 tacticsButtonPos = Constants.SideButtonPosition.WarTacticsButtonPos;
	private static readonly Vector3 reportButtonPos = Constants.SideButtonPosition.WarReportButtonPos;
	private static readonly Vector3 homeButtonPos = Constants.SideButtonPosition.WarHomeButtonPos;
	private static readonly Vector3 areaButtonPos = Constants.SideButtonPosition.WarAreaButtonPos;
	private static readonly Vector3 deckButtonPos = Constants.SideButtonPosition.WarDeckButtonPos;
	private static readonly Vector3 rankingButtonPos = Constants.SideButtonPosition.WarRankingButtonPos;
	private static readonly Vector3 attackButtonPos = Constants.SideButtonPosition.WarAttackButtonPos;
	
	[SerializeField]
	private GameObject sidePanelButtons;
	
	[SerializeField]
	private MapWholeView mapWholeView;
	
	[SerializeField]
	private UIBistateInteractivePanel villageListPanel;
	
	[SerializeField]
	private UIBistateInteractivePanel inputAxisPanel;
	
	[SerializeField]
	private UIBistateInteractivePanel battleQueuePanel;
	
	[SerializeField]
	private UIBistateInteractivePanel warRankingPanel;

	[SerializeField]
	private UIBistateInteractivePanel warTacticsPanel;
	[SerializeField]
	private GameObject reportButtonPrefab;
	[SerializeField]
	private GameObject homeButtonPrefab;
	[SerializeField]
	private GameObject deckButtonPrefab;
	[SerializeField]
	private GameObject rankingButtonPrefab;
	private GameObject reportButton;
	private GameObject homeButton;
	private GameObject deckButton;
	private GameObject rankingButton;

	private UIPanelManager uiPanelManager;

	private MapControllerBase mapController;

	private BattleQueueView battleQueueView;
	
	private WarVillageListPanelView villageListView;
	
	private WarRankingView warRankingView;
	
	private WarTacticsView warTacticsView;
	
	private WarMapModel MapModel {
		get {
			return GameModel.Current.War.MapModel;
		}
	}

	/// <summary>
	/// Looks up the UIPanelManager on the same GameObject the first time it is needed and caches
	/// it.
	/// </summary>
	private UIPanelManager PanelManager {
		get {
			if (this.uiPanelManager == null) {
				this.uiPanelManager = GetComponent<UIPanelManager>();
			}
			return this.uiPanelManager;
		}
	}


	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		// Reads the war model from GameModel.Current rather than from the passed model.
		var warModel = GameModel.Current.War;
		warModel.OnUpdatedReport += SetNewReport;
	}
	
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		var warModel = GameModel.Current.War;
		warModel.OnUpdatedReport -= SetNewReport;
	}
	
	void Start ()
	{
		SetGame(GameModel.Current);
	}
	
	void OnDisable()
	{
		StopCoroutine ("CheckRankingUpdate");
	}
	
	public void Initialize(MapControllerBase mapController)
	{
		var warModel = GameModel.Current.War;
		this.mapController = mapController;
		
		// Any web view opening closes the side panels; the handler is removed through
		// AddDisposable.
		GameModel.Current.WebViewController.Opened += DismissPanels;
		this.AddDisposable(GameModel.Current.WebViewController, x => x.Opened -= DismissPanels);
		
		//バトル順
		battleQueueView = battleQueuePanel.GetComponent<BattleQueueView>();
		// The battle queue view receives the attack button position and tap handler, so that
		// button is not created in CreateSideButtons.
		battleQueueView.Initialize(warModel.Card, mapController, MapModel, attackButtonPos, OnPressAttackButton);
		
		//戦力ランキング
		warRankingView = warRankingPanel.GetComponent<WarRankingView>();
		warRankingView.Initialize(DismissPanels);
		// Polling starts here and keeps going until the coroutine is stopped.
		StartCoroutine(CheckRankingUpdate());
		
		//戦略
		warTacticsView = warTacticsPanel.GetComponent<WarTacticsView>();
		
		warTacticsView.Initialize(tacticsButtonPos, OnPressTacticsButton, DismissPanels);
		
		InitializeVillageListPanel();
		
		CreateSideButtons(warModel);
		// Comes after CreateSideButtons because SetNewReport does nothing while reportButton is
		// null.
		SetNewReport(warModel.ReportNum);
	}
	
	private void InitializeVillageListPanel()
	{
		villageListView = villageListPanel.GetComponent<WarVillageListPanelView>();
		villageListView.Initialize(areaButtonPos, OnPressAreaButton, DismissPanels, MoveToVillageAction(), GameModel.Current.War.MaxVillageNum);
		
		// The coordinate input button is loaded from Resources and placed inside the village
		// list's bottom container at a fixed local offset.
		var InputCoordinatesButton = (GameObject)Instantiate(Resources.Load("Buttons/Prefabs/InputCoordinatesButton"));
		InputCoordinatesButton.transform.parent = villageListView.BottomContainer.transform;
		InputCoordinatesButton.transform.localPosition = new Vector3(94f, 0f, -0.1f);
		InputCoordinatesButton.transform.localScale = new Vector3(1f, 1f, 1f);
		
		var comp = InputCoordinatesButton.GetComponent<InputCoordinatesButton>();
		comp.Initialize(mapController, PanelManager, mapWholeView, inputAxisPanel);
	}

	private Action<int> MoveToVillageAction()
	{
		// The returned closure moves the map to a village: it makes the village's tile current,
		// centers the camera on it and blinks its frame in the whole-map view.
		return villageId => {
			var village = MapModel.Village.Villages.GetById(villageId);
			var point = new Point(village.VillageX, village.VillageY);
			mapController.MapModel.CurrentTilePoint = point;
			mapController.SetCameraPosition(point);
			mapWholeView.SetBlinkFrame(point);
		};
	}
	
	private void UpdateNewInfo(int reportNum)
	{
		SetNewReport (reportNum);
	}
	
	private void SetNewReport(int num)
	{
		if(reportButton == null) return;
		
		// The count is written into the first SpriteText found under the report button.
		SpriteText newInfoText = reportButton.GetComponentInChildren<SpriteText>();
		newInfoText.Text = num.ToString();
	}
	
	/// <summary>
	/// Refreshes member info once immediately, then again after each interval returned by
	/// GetNextUpdateMemberInfo; the loop never exits on its own.
	/// </summary>
	public IEnumerator CheckRankingUpdate ()
	{
		WarModel warModel = GameModel.Current.War;
		
		while (true) {
			warModel.UpdateMemberInfo ();
			yield return new WaitForSeconds (warModel.GetNextUpdateMemberInfo());
		}		
	}
	
	private void CreateSideButtons(WarModel warModel)
	{
		// Each button is created only if it does not already exist, so calling Initialize again
		// does not duplicate them.
		if (!reportButton) {
			
			reportButton = Instantiate (reportButtonPrefab) as GameObject;
			
			reportButton.transform.parent = sidePanelButtons.transform;
			reportButton.transform.localPosition = reportButtonPos;
			
			//報告書ボタンのコールバック
			reportButton.GetComponent<UIButton>().SetInputDelegate (OnPressReportButton);
		}
		
		if (!homeButton) {
			
			homeButton = Instantiate (homeButtonPrefab) as GameObject;
			
			homeButton.transform.parent = sidePanelButtons.transform;
			homeButton.transform.localPosition = homeButtonPos;
			
			// The home target is fixed when the button is created, from IsStrife at that moment.
			if (warModel.IsStrife) {
				homeButton.GetComponent<UIButton>().SetInputDelegate(OnPressHomeButtonWhichGoToStrife);
			}
			else {
				homeButton.GetComponent<UIButton>().SetInputDelegate(OnPressHomeButtonWhichGoToWar);
			}
		}
		
		if (!deckButton) {
			
			deckButton = Instantiate (deckButtonPrefab) as GameObject;
			
			deckButton.transform.parent = sidePanelButtons.transform;
			deckButton.transform.localPosition = deckButtonPos;
			
			//デッキボタンのコールバック
			deckButton.GetComponent<UIButton>().SetInputDelegate (OnPressDeckButton);
		}
		
		if (!rankingButton) {
			
			rankingButton = Instantiate (rankingButtonPrefab) as GameObject;
			
			rankingButton.transform.parent = sidePanelButtons.transform;
			rankingButton.transform.localPosition = rankingButtonPos;
			
			//ランキングボタンのコールバック
			rankingButton.GetComponent<UIButton>().SetInputDelegate (OnPressRankingButton);
		}
	}
	
	private void OnPressAreaButton (ref POINTER_INFO ptr)
	{
		// Every tap handler here acts only on TAP events; the area list also waits until the
		// village list is loaded.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && MapModel.Village.Villages != null) {
			PanelManager.BringIn(villageListPanel);
			villageListView.ShowVillageList(MapModel.Village.Villages, MapModel.TerritoryQueue, MapModel.Village.CurrentVillageId);
		}
	}
	
	private void OnPressAttackButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			PanelManager.BringIn(battleQueuePanel);
			// The battle queue panel is given DismissPanels as its close action.
			battleQueueView.UpdateBattleQueuePanel(() => DismissPanels());
		}
	}
	
	private void OnPressTacticsButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
		
			PanelManager.BringIn(warTacticsPanel);
			warTacticsView.ShowWarTacticsList();
		}
	}
	
	private void OnPressHomeButtonWhichGoToWar (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.Change("WarInformation");
		}
	}
	
	private void OnPressHomeButtonWhichGoToStrife (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.Change("StrifeInformation");
		}
	}
	
	private void OnPressRankingButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			PanelManager.BringIn(warRankingPanel);
		}
	}
	
	private void OnPressReportButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			string reportURL = "/report/list";
			
			// The two flags are opposites, e.g. a strife adds "&war_flg=0&strife_flg=1" and a war
			// adds "&war_flg=1&strife_flg=0".
			string isWarURLParam = GameModel.Current.War.IsStrife ? "&war_flg=0" : "&war_flg=1";
			string isStrifeURLParam = GameModel.Current.War.IsStrife ? "&strife_flg=1" : "&strife_flg=0";
			
			//報告書へ
			string url = GameModel.Current.HtmlBaseURL + reportURL + ".php?TSSID=" + GameModel.Current.User.TssID + isWarURLParam + isStrifeURLParam;
			GameModel.Current.OpenWithWebViewClosePanel(url, null);
		}
	}
	
	private void OnPressDeckButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			var action = GetDeckAction();
			action();
		}
	}
	
	private Action GetDeckAction()
	{
		// Chosen at tap time, so the current strife state decides what the deck button does.
		return GameModel.Current.War.IsStrife ? GetDeckActionInStrife() : new Action(ChangeToDeckScene);
	}
	
	private Action GetDeckActionInStrife()
	{
		// While a strife is under way the deck scene always opens; otherwise preparation-phase
		// states show the preparation dialog and every other state, including unlisted ones, shows
		// the finished dialog.
		if (GameModel.Current.Strife.IsUnderStrife()) {
			return new Action(ChangeToDeckScene);
		}

		switch(GameModel.Current.Strife.StrifeState)
		{
		case StrifeModel.StrifeStates.BeforeEntry:
		case StrifeModel.StrifeStates.InEntry:
		case StrifeModel.StrifeStates.StrifePreparation:
		case StrifeModel.StrifeStates.StrifeBeforeTheStart:
			return new Action(ShowDeckInPreparationDialog);

		case StrifeModel.StrifeStates.InStrife:
		case StrifeModel.StrifeStates.AfterStrife:
		case StrifeModel.StrifeStates.RewardReceived:
			return new Action(ShowStrifeHasFinishedDialog);

		default:
			return new Action(ShowStrifeHasFinishedDialog);
		}
	}
	
	private void ShowStrifeHasFinishedDialog()
	{
		string errMsg = TermDefinition.Instance.StrifeFinishedMessage;

		GameModel.Current.ShowDialog(errMsg,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
			                                    f => GameModel.Current.CloseDialog(), null),
			null,
			CommonDialogWindow.DialogSize.Small);
	}

	private void ShowDeckInPreparationDialog()
	{
		string errMsg = TermDefinition.Instance.NotOpenStrifeDeckWhenWarPreparationEnd;

		GameModel.Current.ShowDialog(errMsg,
		                             new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
		                                                                 f => GameModel.Current.CloseDialog(), null),
		                             null,
		                             CommonDialogWindow.DialogSize.Middle);
	}
	

	// デッキ変更へ
	private void ChangeToDeckScene() {
		GameModel.Current.SceneChanger.Change("WarDeck");
	}
	
	public void DismissPanels ()
	{
		// Each check runs before PanelManager.Dismiss, so a panel is force-hidden only when the
		// manager has no current panel to dismiss.
		DismissPanelCheck(villageListPanel.gameObject);
		DismissPanelCheck(inputAxisPanel.gameObject);
		DismissPanelCheck(battleQueuePanel.gameObject);
		DismissPanelCheck(warRankingPanel.gameObject);
		PanelManager.Dismiss();
	}

	private void DismissPanelCheck(GameObject obj)
	{
		// Deactivates the object only when it is active and the panel manager has no current
		// panel.
		if (this.PanelManager.CurrentPanel == null && Utility.IsActive(obj)) {
			Utility.SetActiveSelf(obj, false);
		}
	}
}
