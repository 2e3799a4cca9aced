/*
 * Drives the strife information screen. On start it marks the war model as a strife, wires the
 * exit, help and transition buttons, subscribes to the strife-finished event and requests strife
 * info from the server. When that request succeeds, it restarts a once-per-second polling
 * coroutine, shows any server message, may open the result panel, initializes
 * StrifeInformationView with itself and fades the scene in. The polling loop watches the deadline
 * for the current strife state and shows a dialog whose button reloads the scene or moves to the
 * war map. Registration, dissolution and the pass-through getters let whoever holds this
 * controller act on and read GameModel.Current.Strife; the view passes it to its footer and to two
 * state panels.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class StrifeInformationController : Solleren.TSS.Infrastructure.EventDrivenBehavior
{
	[SerializeField]
	private StrifeInformationView strifeInformationView;

	[SerializeField]
	private UIButton helpButton;

	[SerializeField]
	private CommonUIButton exitButton;

	[SerializeField]
	private CommonUIButton transitionButton;

	[SerializeField]
	private Prefab strifeResultPanelPrefab;

	[SerializeField]
	private StrifePlayGuideView strifePlayGuideView;

	private StrifeResultPanelController strifeResultPanel;

	private const string IsFirstStrifePlayGuideKey = "IsFirstStrifePlayGuide";

	/// <summary>
	/// Reads a PlayerPrefs flag that defaults to true. When the key is missing, the getter first
	/// writes 1 through the setter, so the very first read on a device returns true and later reads
	/// return whatever was last stored.
	/// </summary>
	bool IsFirstStrifePlayGuide
	{
		get
		{
			var isFirstStrifePlayGuide = PlayerPrefs.HasKey(IsFirstStrifePlayGuideKey);
			if (!isFirstStrifePlayGuide) { IsFirstStrifePlayGuide = true; }
			return PlayerPrefs.GetInt(IsFirstStrifePlayGuideKey) == 1;
		}
		set
		{
			// Stored as 1 or 0 and saved right away rather than left for PlayerPrefs to write
			// later.
			PlayerPrefs.SetInt(IsFirstStrifePlayGuideKey, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	private void Start()
	{
		Initialize();
	}

	private void Initialize()
	{
		GameModel.Current.War.IsStrife = true;

		GameModel.Current.SceneChanger.AdjustScreen();

		exitButton.Text = string.Format(TermDefinition.Instance.BackTo, TermDefinition.Instance.City);
		exitButton.SetInputDelegate(OnExitButton);

		helpButton.SetInputDelegate(OnHelpButton);

		transitionButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_War);
		transitionButton.SetInputDelegate(OnTransitionButton);

		GameModel.Current.SceneChanger.AdjustScreen();

		GameModel.Current.Strife.OnStrifeFinished += OnStrifeFinish;
		// The matching unsubscribe is registered with AddDisposable against the strife model, so
		// this subscription has a paired removal.
		AddDisposable(GameModel.Current.Strife, (strife) => strife.OnStrifeFinished -= OnStrifeFinish);

		GameModel.Current.War.ClearChatMessage();
		// Everything below runs only when the info request has no error. On failure the view is
		// not initialized and FadeIn is never called.
		GameModel.Current.Strife.GetStrifeInfo().OnComplete((r) => {
			if (r.Error == null)
			{
				// Stopping existing coroutines first keeps a single polling loop alive even if
				// this callback fires more than once.
				StopAllCoroutines();
				StartCoroutine(CheckStrifeInfo());

				var message = r.Result.ErrorMessage;
				if (!string.IsNullOrEmpty(message))
				{
					GameModel.Current.ShowOkDialog(message, () => {
						GameModel.Current.CloseDialog();
					});
				}

				var warResult = GameModel.Current.Strife.WarResult;
				// The result panel opens only when a war result exists and its ExsistOpenFlag is
				// false.
				if (warResult != null && !warResult.ExsistOpenFlag)
				{
					OpenStrifeResultPanel();
				}
				strifeInformationView.Initialize(this);
				GameModel.Current.SceneChanger.FadeIn();
				// Runs after the view is initialized and faded in, so the first-time guide opens
				// over the populated screen.
				OpenStrifePlayGuide();
			}
		});
	}

	/// <summary>
	/// Creates the panel once, as a child of this object at z = -400, and initializes it only on
	/// that first call. Later calls just Show the same instance.
	/// </summary>
	public void OpenStrifeResultPanel()
	{
		if (strifeResultPanel == null)
		{
			strifeResultPanel = Utility.InstantiateGetComponent<StrifeResultPanelController>(gameObject, strifeResultPanelPrefab.gameObject);
			strifeResultPanel.transform.position = new Vector3(0f, 0f, -400f);
			strifeResultPanel.Initialize();
		}
		strifeResultPanel.Show();
	}

	public void UpdateView()
	{
		strifeInformationView.UpdateView();
	}

	/// <summary>
	/// Polls StrifeState every second. In InEntry, StrifePreparation and StrifeBeforeTheStart it
	/// checks that state's deadline. Once a dialog is shown the coroutine ends, so the dialog is
	/// not raised again each second. Other states only wait.
	/// </summary>
	System.Collections.IEnumerator CheckStrifeInfo()
	{
		while (true)
		{
			switch (GameModel.Current.Strife.StrifeState)
			{
				case StrifeModel.StrifeStates.InEntry:
					var isMatchingEnds = OpenStrifeMatchingEndDialog();
					if (isMatchingEnds) { yield break; }
					break;
				case StrifeModel.StrifeStates.StrifePreparation:
					var isPreparationEnds = OpenStrifePreparationEndDialog();
					if (isPreparationEnds) { yield break; }
					break;
				case StrifeModel.StrifeStates.StrifeBeforeTheStart:
					var isStrifeStart = OpenStrifeStartDialog();
					if (isStrifeStart) { yield break; }
					break;
			}
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// Returns true only after showing the dialog, which tells CheckStrifeInfo to stop polling. The
	/// Accept button closes the dialog and reloads the scene.
	/// </summary>
	public bool OpenStrifeMatchingEndDialog()
	{
		// DateTime.Parse throws when the string is null or not a recognizable date, and the
		// exception surfaces inside the polling coroutine. A deadline equal to
		// GameModel.Current.Now already counts as passed.
		var matchingTime = DateTime.Parse(GameModel.Current.Strife.EntryWarMatch.MatchingTime);
		if (matchingTime <= GameModel.Current.Now)
		{
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.StrifeMatchingTimeEndText,
				new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Accept,
					t => {
						GameModel.Current.CloseDialog();
						GameModel.Current.SceneChanger.Reload();
					})
			);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same pattern as the matching check, using the current match's WarPreparationEndTime and a
	/// Close button that reloads.
	/// </summary>
	public bool OpenStrifePreparationEndDialog()
	{
		var matchingTime = DateTime.Parse(GameModel.Current.Strife.CurrentWarMatchInfo.WarPreparationEndTime);
		if (matchingTime <= GameModel.Current.Now)
		{
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.StrifePreparationTimeEndText,
				new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Close,
					t => {
						GameModel.Current.CloseDialog();
						GameModel.Current.SceneChanger.Reload();
					})
			);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Uses WarStartTime. The button starts a fresh GetStrifeInfo request without waiting for it,
	/// then begins the war map transition and closes the dialog.
	/// </summary>
	public bool OpenStrifeStartDialog()
	{
		var sarifeStartTime = DateTime.Parse(GameModel.Current.Strife.CurrentWarMatchInfo.WarStartTime);
		if (sarifeStartTime <= GameModel.Current.Now)
		{
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.StrifeStart,
				new CommonDialogWindow.ButtonStruct(
					string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.StrifeMapButtonLabel),
					t => {
						GameModel.Current.Strife.GetStrifeInfo();
						ChangeSceneToWarMap();
						GameModel.Current.CloseDialog();
					})
			);
			return true;
		}
		return false;
	}

	public void OpenStrifePlayGuide()
	{
		// The flag is cleared before opening, so the guide opens automatically only once per
		// device. The help button can still open it at any time.
		if (IsFirstStrifePlayGuide)
		{
			IsFirstStrifePlayGuide = false;
			strifePlayGuideView.Open();
		}
	}

	/// <summary>
	/// Raised through the strife model's OnStrifeFinished event. The dialog's Close button reloads
	/// the scene without calling CloseDialog first.
	/// </summary>
	private void OnStrifeFinish()
	{
		GameModel.Current.ShowDialog(
			TermDefinition.Instance.WarFinish,
			new CommonDialogWindow.ButtonStruct(
				TermDefinition.Instance.Close,
				s => GameModel.Current.SceneChanger.Reload())
			);
	}

	public void ChangeSceneToWarMap()
	{
		// The indicator is ended before the error check, so it is cleared whether synchronization
		// succeeds or fails.
		GameModel.Current.IndicatorController.BeginIndicator();
		GameModel.Current.StrifeSynchronize().OnComplete(t =>
		{
			GameModel.Current.IndicatorController.EndIndicator();
			if (t.Error == null)
			{
				var warMapModel = GameModel.Current.War.MapModel;
				var village = warMapModel.Village.CurrentVillage;
				var currentTilePoint = new Point(village.VillageX, village.VillageY);
				// Sets the war map's current tile to the player's village coordinates before
				// switching scenes; a village at (12, 7) gives a CurrentTilePoint of (12, 7).
				warMapModel.CurrentTilePoint = currentTilePoint;

				GameModel.Current.SceneChanger.Change("WarMap");
			}
		});
	}

	public void RegisterStrife(int scheduleID)
	{
		// On success only the view is refreshed. Errors are not reported here.
		GameModel.Current.Strife.RegisterStrife(scheduleID).OnComplete(r => {
			if (r.Error == null)
			{
				UpdateView();
			}
		});
	}

	public void DissolveStrife()
	{
		// Nothing is sent to the server until the player confirms, and confirmation then runs
		// DissolvingStrife.
		GameModel.Current.ShowConfirmDialog(
			TermDefinition.Instance.StrifeDissolveConfirmDialogDescription,
			() => DissolvingStrife()
		);
	}

	private void DissolvingStrife()
	{
		GameModel.Current.IndicatorController.BeginIndicator();
		// Success shows a completion dialog, and the view refreshes only after that dialog's OK is
		// pressed.
		GameModel.Current.Strife.DissolveStrife().OnComplete(r =>
		{
			GameModel.Current.IndicatorController.EndIndicator();

			if (r.Error == null)
			{
				ShowSuccessDialogOfDissolveStrife();
			}
		});
	}

	private void ShowSuccessDialogOfDissolveStrife()
	{
		GameModel.Current.ShowOkDialog(
			TermDefinition.Instance.DuelCancelDialogCompleteMessage,
			() => UpdateView()
		);
	}

	/// <summary>
	/// These accessors read straight from GameModel.Current.Strife on each call and keep no copy in
	/// this controller.
	/// </summary>
	public StrifeUserInfo GetStrifeUserInfo()
	{
		return GameModel.Current.Strife.StrifeUserInfo;
	}

	public System.Collections.Generic.List<WarMatch> GetWarMatches()
	{
		return GameModel.Current.Strife.WarMatches;
	}

	public CurrentWarMatchInfo GetCurrentWarMatchInfo()
	{
		return GameModel.Current.Strife.CurrentWarMatchInfo;
	}

	public TimeSpan GetMatchingRemainingTime()
	{
		return GameModel.Current.Strife.GetMatchingRemainingTime();
	}

	/// <summary>
	/// Each button handler acts only on TAP events and ignores every other pointer event.
	/// </summary>
	void OnExitButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.Change("City");
		}
	}

	void OnHelpButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			strifePlayGuideView.Open();
		}
	}

	void OnTransitionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.ChangeSceneAfterPop("WarInformation");
		}
	}
}
