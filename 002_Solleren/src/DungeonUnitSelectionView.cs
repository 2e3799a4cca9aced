/*
 * Drives the panel where a unit is chosen to hunt in a dungeon. SetData stores the dungeon and the
 * chosen hunt and formats the hunt time, then fills the rate text, tabs, village list and unit
 * view. Village and tab touches recompute the rate text. Sortie status changes and battle-queue
 * updates call Reload, which redraws the current unit and enables the hunt button only when the
 * unit is usable and GetWarningMessage returns nothing. Tapping hunt opens a confirmation dialog
 * whose accept button dispatches the unit and closes the panel. While the dungeon-entry key quest
 * is active, DungeonEntryTutorialChanged receives arrow and balloon positions.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EventName = Solleren.TSS.Models.EventName;
using QueueUpdateType = Solleren.TSS.Models.QueueUpdateType;
using Solleren.TSS.Infrastructure;
using Disposable = UniRx.Disposable;
using Solleren.TSS.ViewModels;
using Solleren.Extensions;

public class DungeonUnitSelectionView : GameEventDrivenBehavior
{
	/// <summary>
	/// Upper bound, in percent, for both the estimated and the expected hunt rate; reaching it also
	/// blocks hunting in GetWarningMessage.
	/// </summary>
	private const double MaxHuntRate = 100;

	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private DungeonSimpleUnitView unitView;
	[SerializeField]
	private DungeonVillageListView villageListView;
	[SerializeField]
	private SpriteText huntText;
	[SerializeField]
	private UIButton huntButton;
	[SerializeField]
	private DungeonTabController tabController;
	[SerializeField]
	private SpriteText dungeonDetail;
	[SerializeField]
	private SpriteText dungeonLabel;

	/// <summary>
	/// Raised with a tutorial and its world position, once for the arrow and once for the balloon;
	/// each raise site first checks that a listener is attached.
	/// </summary>
	public event Action<Tutorial, Vector3> DungeonEntryTutorialChanged;
	UIBistateInteractivePanel dungeonPanel;
	/// <summary>
	/// Hunt time as "HH:MM:SS", set by SetData and reused in the detail text and the confirmation
	/// dialog.
	/// </summary>
	private string _huntTime = string.Empty;
	/// <summary>
	/// Rate after the hunt's extra rate is added, capped at MaxHuntRate; shown after the arrow in
	/// the detail text and the dialog.
	/// </summary>
	private double _expectancyHuntRate;
	private HuntDetail _hunt;
	/// <summary>
	/// Tab index handed to the tab controller; reset to 0 when the village changes.
	/// </summary>
	private int _selectedTab;
	private Action _closeCallback;
	public SortieModel SortieModel;

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		SortieModel = model.WorldMap.SortieModel;
		model.Card.BattleQueue.Updated += OnBattleQueueUpdated;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.Card.BattleQueue.Updated -= OnBattleQueueUpdated;
	}

	void Awake()
	{
		SetGame(GameModel.Current);
	}

	void Start()
	{
		dungeonPanel = gameObject.GetComponent<UIBistateInteractivePanel>();
		huntButton.Text = TermDefinition.Instance.Hunt;
		huntButton.SetInputDelegate(OnTouchSortie);
		background.CloseButton.SetInputDelegate(OnTouchClose);
		SortieModel = GameModel.Current.WorldMap.SortieModel;
		// Reload runs on every sortie status change; AddDisposable pairs the subscription with its
		// removal.
		SortieModel.StatusChanged += Reload;
		this.AddDisposable(SortieModel, x => x.StatusChanged -= Reload);
		// Both delegates route back into UpdateDungeonDetail, so the rate text follows the village
		// and tab being shown.
		villageListView.OnTouchVillageButtonDelegate = OnTouchVillageButtonDelegate;
		tabController.OnTouchUnitSelectTabDelegate = OnTouchUnitSelectTabDelegate;
	}

	public void SetData(Dungeon dungeon, HuntDetail hunt, Action closeCallback)
	{
		GameModel.Current.Dungeon.CurrentDungeon = dungeon;
		_hunt = hunt;
		// Only the Hours, Minutes and Seconds components are formatted; for example, a HuntTime of
		// 3700 seconds becomes "01:01:40".
		var huntTime = TimeSpan.FromSeconds(hunt.HuntTime);
		_huntTime = string.Format("{0:D2}:{1:D2}:{2:D2}", huntTime.Hours, huntTime.Minutes, huntTime.Seconds);
		_closeCallback = closeCallback;
		// _huntTime must be set before this call, because UpdateDungeonDetail writes it into the
		// detail text.
		UpdateDungeonDetail(GameModel.Current.Dungeon.CurrentDungeon, _hunt);
		ResetView();
	}

	private void UpdateDungeonDetail(Dungeon dungeon, HuntDetail hunt)
	{
		// Example: a HuntRate of 70 plus a HuntRateForAdding of 20 gives 90. An AdditionalHuntRate
		// of 15 gives 105, which is capped to 100, so the second line reads 90%, the arrow, then
		// 100%.
		var expectancyHuntRateresult = EstimatedHuntRate(dungeon);
		var pendingHuntRateresult = expectancyHuntRateresult + hunt.AdditionalHuntRate;
		_expectancyHuntRate = pendingHuntRateresult > MaxHuntRate ? MaxHuntRate : pendingHuntRateresult;
		dungeonDetail.Text = _huntTime + "\n" + expectancyHuntRateresult + "% " + TermDefinition.Instance.RightArrow + " " + _expectancyHuntRate + "%";

		// Label lines match the lines of dungeonDetail. The collabo line is added to both texts
		// together, but the other-units line is added to the label only.
		var label = TermDefinition.Instance.HuntTime + "\n" + TermDefinition.Instance.HuntRate;
		// The collabo bonus percent depends on the current unit, so this line is left out while no
		// unit is selected.
		if (SortieModel.CurrentUnit != null && dungeon.IsCollaboBonusEnabled)
		{
			label += "\n" + TermDefinition.Instance.GetCollaboPointLabel.Trim();
			dungeonDetail.Text += "\n" + string.Format(TermDefinition.Instance.PercentUp, dungeon.GetCollaboBunusPercent(SortieModel.CurrentUnit)).Trim();

		}
		if (dungeon.HuntRateForAdding != null && dungeon.HuntRateForAdding > 0)
		{
			label += "\n" + TermDefinition.Instance.OtherUnitsAreHunting;
		}
		dungeonLabel.Text = label;

		background.Title = dungeon.DungeonName + "Lv." + dungeon.DungeonLevel;
	}

	void OnTouchVillageButtonDelegate()
	{
		UpdateDungeonDetail(GameModel.Current.Dungeon.CurrentDungeon, _hunt);
	}

	void OnTouchUnitSelectTabDelegate()
	{
		UpdateDungeonDetail(GameModel.Current.Dungeon.CurrentDungeon, _hunt);
	}

	private double EstimatedHuntRate(Dungeon dungeon)
	{
		// A null HuntRateForAdding counts as 0. Any sum of 100 or more is reported as exactly
		// MaxHuntRate.
		var result = dungeon.HuntRate + (dungeon.HuntRateForAdding != null ? (double)dungeon.HuntRateForAdding : 0);
		return result >= MaxHuntRate ? MaxHuntRate : result;
	}

	private void ResetView()
	{
		var dungeonModel = GameModel.Current.Dungeon;
		var cardModel = GameModel.Current.Card;

		// Coming back from the unit editor reopens the tab of the unit being edited. If that unit
		// is not in the current village, IndexOf gives -1 and the first tab opens instead.
		if (dungeonModel.IsOnDungeonDispatchView)
		{
			// Clearing the flag makes later ResetView calls keep the last selected tab instead of
			// jumping to the edited unit again.
			dungeonModel.IsOnDungeonDispatchView = false;
			var units = cardModel.Units.GetByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId);
			var index = units.IndexOf(cardModel.GetEditingUnit());
			_selectedTab = index >= 0 ? index : 0;
		}
		tabController.ChangeTab(_selectedTab);
		villageListView.CreateVillageList();
		unitView.CreateSortieSimpleUnit();
		StartCoroutine(CheckTutorialDungeonEntry());
	}

	private void OnBattleQueueUpdated(QueueUpdateType type, IEnumerable<QueueBattle> items)
	{
		// Queue updates that arrive while the panel's object is inactive are ignored.
		if (gameObject.IsActive())
		{
			Reload();
		}
	}

	public void Reload()
	{
		unitView.DisplayUnit(SortieModel.CurrentUnit);
		CheckUnitStatus(SortieModel.CurrentUnit);
	}

	public void CheckUnitStatus(Unit unit)
	{
		// With a null or empty unit, the hunt button is disabled and no warning text is shown.
		if (unit == null || unit.IsEmpty)
		{
			huntButton.controlIsEnabled = false;
			huntText.Text = string.Empty;
		}
		else
		{
			var warningMessage = string.Empty;
			if (unit != null)
			{
				warningMessage = GetWarningMessage(unit);
			}
			huntButton.controlIsEnabled = string.IsNullOrEmpty(warningMessage) ? true : false;
			huntText.Text = warningMessage;
		}
		// A non-null unit counts as opened even when it is empty; this decides whether
		// UpdateTutorial shows the edit arrow.
		var isUnitOpened = (unit != null);
		UpdateTutorial(isUnitOpened);
	}

	private string GetWarningMessage(Unit unit)
	{
		var cardModel = GameModel.Current.Card;

		// The checks run in order and the first match wins, so a capped rate is reported even when
		// the unit also lacks morale or is busy. Every message starts with the same color tag.
		if (EstimatedHuntRate(GameModel.Current.Dungeon.CurrentDungeon) >= MaxHuntRate)
		{
			return "[#FF3C3C]" + TermDefinition.Instance.HuntRateMaxWarning;
		}
		else if (!GameModel.Current.Dungeon.CurrentDungeon.IsMolaleFree && !cardModel.Units.IsAllUnitMemberMoralMax(unit.UnitId))
		{
			return "[#FF3C3C]" + TermDefinition.Instance.NotHaveEnoughMoraleToHunt;
		}
		else if (cardModel.IsProducingTroops(unit))
		{
			return "[#FF3C3C]" + TermDefinition.Instance.TroopProducing;
		}
		else if (unit.MoveType == (int)MoveTypeEnum.MoveTypeHunting)
		{
			return "[#FF3C3C]" + TermDefinition.Instance.AlreadyInHunting;
		}
		else if (unit.MoveType != (int)MoveTypeEnum.MoveTypeVillage)
		{
			return "[#FF3C3C]" + TermDefinition.Instance.InDispatchingCannotHunt;
		}
		return string.Empty;
	}

	public void ChangeVillage(int villageId)
	{
		GameModel.Current.WorldMap.Village.CurrentVillageId = villageId;
		// The new village has its own unit list, so the first tab is opened.
		_selectedTab = 0;
		tabController.ChangeTab(_selectedTab);
	}

	private void OnTouchClose(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
			// Closing through the close button also notifies the caller through its callback.
			if (_closeCallback != null)
			{
				_closeCallback();
			}
		}
	}

	private void OnTouchSortie(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var dungeon = GameModel.Current.Dungeon.CurrentDungeon;
			// The dialog shows the uncapped-by-extra estimate, then _expectancyHuntRate from the
			// last UpdateDungeonDetail call.
			var estimatedHuntRate = EstimatedHuntRate(dungeon);
			var message = dungeon.DungeonName + TermDefinition.Instance.WantToHunt + "\n" + TermDefinition.Instance.HuntTime + " " + _huntTime
										+ "\n" + TermDefinition.Instance.HuntRate + " " + estimatedHuntRate + "% " + TermDefinition.Instance.RightArrow + " " + _expectancyHuntRate + "%";
			var unit = SortieModel.CurrentUnit;
			if (unit != null && dungeon.IsCollaboBonusEnabled)
			{
				var collaboMessage = TermDefinition.Instance.GetCollaboPointLabel.Trim() + string.Format(TermDefinition.Instance.PercentUp, dungeon.GetCollaboBunusPercent(unit)).Trim();
				message += "\n" + collaboMessage;
			}
			if (unit != null)
			{
				// A unit with fewer than three non-null card ids only adds a warning line to the
				// dialog; dispatch still goes ahead on accept.
				if (unit.CardIds.Count(e => e != null) < 3)
				{
					message += "\n\n[#FF3C3C]" + TermDefinition.Instance.DeckCharacterUnderThree;
				}
			}
			// Accept dispatches and closes without calling _closeCallback; Decline closes and then
			// calls it.
			GameModel.Current.ShowDialog(message             , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,  s => {  Dispatch(); Close();          }, null)
								, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s => { Close();          if (_closeCallback != null) { _closeCallback(); } }, null));
		}
	}

	private void Dispatch()
	{
		var unit = SortieModel.CurrentUnit;
		var dungeon = GameModel.Current.Dungeon.CurrentDungeon;
		// The unit view and the button state are refreshed before the dispatch request goes to the
		// dungeon model.
		unitView.DisplayUnit(unit);
		CheckUnitStatus(unit);
		GameModel.Current.Dungeon.DispatchForDungeon(unit, dungeon.DungeonId, _hunt);
	}

	private void Close()
	{
		// The dialog is closed before the panel is dismissed; the close button and both dialog
		// buttons all go through here.
		GameModel.Current.CloseDialog();
		dungeonPanel.Dismiss();
	}

	private IEnumerator CheckTutorialDungeonEntry()
	{
		if (!GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry))
		{
			yield break;
		}

		// Waits one frame, then polls every frame until a listener subscribes; the coroutine keeps
		// running for as long as none does.
		yield return null;
		while (DungeonEntryTutorialChanged == null) { yield return null; }

		UpdateTutorial(true);
	}

	private void UpdateTutorial(bool isUnitOpened)
	{
		if (!GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry))
		{
			return;
		}
		if (DungeonEntryTutorialChanged == null)
		{
			return;
		}

		Tutorial arrow = null;
		Vector3 arrowPos = new Vector3();
		Tutorial balloon = null;
		Vector3 balloonPos = new Vector3();
		// Both tutorials are placed 2.1 below the panel's z.
		float z = transform.position.z - 2.1f;
		// With the hunt button enabled, the arrow sits 40 above the button and the dispatch
		// balloon takes the default position.
		if (huntButton.controlIsEnabled)
		{
			arrow = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonUnitDispatch);
			arrowPos = new Vector3(huntButton.transform.position.x, huntButton.transform.position.y + 40.0f, z);

			balloon = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonUnitDispatchBalloon);
			balloonPos = TutorialViewModel.DefaultBalloonPosision(z);
		}
		else
		{
			var unit = SortieModel.CurrentUnit;
			// With no usable unit, the edit balloon is always shown, and the arrow 98 below the
			// unit view is added only when isUnitOpened. A unit that exists but cannot hunt leaves
			// both tutorials null.
			if (unit == null || unit.IsEmpty)
			{
				if (isUnitOpened)
				{
					arrow = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonUnitEdit);
					arrowPos = new Vector3(unitView.transform.position.x, unitView.transform.position.y - 98.0f, z);
				}

				balloon = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonUnitEditBalloon);
				balloonPos = TutorialViewModel.DefaultBalloonPosision(z);
			}
		}
		// Both events are raised even when the tutorials are null, so the listener also receives
		// null entries.
		DungeonEntryTutorialChanged(arrow, arrowPos);
		DungeonEntryTutorialChanged(balloon, balloonPos);
	}
}
