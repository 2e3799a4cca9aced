/*
 * Drives the world selection screen: on start it restores the saved owner id and activation flag
 * from PlayerPrefs, or raises a RESTART error if either is missing, and then fetches the world
 * list. If the fetched list has a saved login for a registered world, that world is entered
 * directly. Otherwise the list is filled and the scene fades in, and users with no registered or
 * pre-registered world may first be offered a recommended world. Each LateUpdate reads the snapped
 * list item and puts its world into the detail view, the game model and either the start or the
 * register button. Tapping start runs LoginWorld as a task, which on success saves the login to
 * PlayerPrefs for the next visit and then opens the next scene.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Definitions;
using static Solleren.TSS.Models.Extensions;
using Solleren.TSS.RPC;
using NoahUnity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldSelectionController : MonoBehaviour
{
	[SerializeField]
	private WorldListView listView;

	[SerializeField]
	private WorldDetailView detailView;

	[SerializeField]
	private RecommendedWorldView recommendedWorldView;

	[SerializeField]
	private UIButton startButton;

	[SerializeField]
	private UIButton registButton;

	[SerializeField]
	private UIButton backButton;

	private List<GameWorld> _gameWorldList;

	/// <summary>
	/// Index of the snapped item last handled; starting at -1 makes the first snapped item,
	/// including index 0, count as a change.
	/// </summary>
	private int lastSelectedIndex = -1;

	/// <summary>
	/// Found in Start among the list view's children; UpdateSelectedWorld reads its snapped item
	/// every frame.
	/// </summary>
	private UIScrollList scrollList;

	/// <summary>
	/// Holds AutoLogin's result; NextScene uses it to force the scene change instead of going
	/// through the animation screen.
	/// </summary>
	private bool isAutoLogin;

	/// <summary>
	/// True while the recommended world view is open; it pauses selection updates until that view
	/// is no longer active.
	/// </summary>
	private bool isShowRecommendedWorldFlag;

	private void OnDestroy()
	{
		listView = null;
		detailView = null;
		recommendedWorldView = null;
		startButton = null;
		registButton = null;
		backButton = null;
		_gameWorldList = null;
		scrollList = null;
	}

	// Use this for initialization
	private void Start()
	{
		Solleren.TSS.Models.GameModel.Current.KpiDriver.LogEvent("WorldSelectionStart");
		Solleren.TSS.Models.GameModel.Current.SceneChanger.AdjustScreen();
		startButton.Text = TermDefinition.Instance.EnterToGame;
		registButton.Text = TermDefinition.Instance.Register;
		backButton.Text = TermDefinition.Instance.Back;
		// The handlers act only on TAP events.
		startButton.SetInputDelegate(new EZInputDelegate(OnGameStart));
		registButton.SetInputDelegate(new EZInputDelegate(OnRegister));
		backButton.SetInputDelegate(new EZInputDelegate(GotoSceneStart));
		// Start stays hidden and register shown until an item is snapped and UpdateSelectedWorld
		// picks the right button.
		startButton.GetComponent<UIButton>().Hide(true);
		registButton.GetComponent<UIButton>().Hide(false);
		Solleren.TSS.Models.GameModel.Current.ResetHtmlAndAPIBaseURL();
		// Both keys must have been saved earlier. If either is missing, the login is treated as
		// invalid, the game model handles a RESTART error, and no world list is fetched.
		if (!PlayerPrefs.HasKey("FirstOwnerId") || !PlayerPrefs.HasKey("IsActivated"))
		{
			Solleren.TSS.Models.Tasks.RpcoderException ex = new Solleren.TSS.Models.Tasks.RpcoderException("RESTART", TermDefinition.Instance.ErrorLoginToken, null);
			Solleren.TSS.Models.GameModel.Current.HandleRpcoderException(new Solleren.TSS.Models.Tasks.RpcoderException[] { ex });
		}
		else
		{
			Solleren.TSS.Models.GameModel.Current.LoginInfo.FirstOwnerID = PlayerPrefs.GetString("FirstOwnerId");
			// The activation flag is stored as an int, and any non-zero value means activated.
			Solleren.TSS.Models.GameModel.Current.LoginInfo.IsActivated = PlayerPrefs.GetInt("IsActivated") != 0;
			Noah instance = Noah.Instance;
			instance.SetGUID(Solleren.TSS.Models.GameModel.Current.LoginInfo.FirstOwnerID);
			Solleren.TSS.Models.GameModel.Current.GetGameWorldList().OnComplete(delegate(Task<List<GameWorld>> t)
			{
				// Auto-login is tried first, and the list is shown only if it does not go ahead.
				_gameWorldList = t.Result;
				isAutoLogin = AutoLogin();
				if (!isAutoLogin)
				{
					// Only users with no world flagged registered or pre-registered are offered
					// the recommended world.
					if (CheckNewUser(_gameWorldList))
					{
						ShowRecommendedWorld(_gameWorldList);
					}
					listView.SetData(_gameWorldList);
					Solleren.TSS.Models.GameModel.Current.SceneChanger.FadeIn();
				}
			});
			SoundController.PlayTitleBgm();
			// UpdateSelectedWorld does nothing until the fetch callback has set _gameWorldList, so
			// the list may arrive after this runs.
			scrollList = listView.GetComponentInChildren<UIScrollList>();
		}
	}
	
	/// <summary>
	/// Returns true only when a saved login flag and world id name a world that is still listed,
	/// registered and not deleted; that world is then entered without showing the list.
	/// </summary>
	private bool AutoLogin()
	{
		bool result = false;
		if (PlayerPrefs.HasKey("IsLogin") && PlayerPrefs.HasKey("LoginWorldId"))
		{
			string isLogin = PlayerPrefs.GetString("IsLogin");
			// LoginWorld here and OnGameStart in the switching controller write the flag as the
			// string "true".
			if (isLogin == "true")
			{
				int loginWorldId = PlayerPrefs.GetInt("LoginWorldId");
				// A saved id that is no longer in the list clears both keys and returns to Title.
				GameWorld gameWorld = _gameWorldList.Find((GameWorld w) => w.WorldId == loginWorldId);
				if (gameWorld != null)
				{
					// A world that is listed but no longer registered also clears the saved login
					// and returns to Title.
					if (!gameWorld.RegistFlg)
					{
						PlayerPrefs.DeleteKey("IsLogin");
						PlayerPrefs.DeleteKey("LoginWorldId");
						PlayerPrefs.Save();
						Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("Title");
						result = false;
					}
					else
					{
						Solleren.TSS.Models.GameModel.Current.SetWorld(gameWorld);
						StartLoginWorld(gameWorld);
						// For a deleted world, StartLoginWorld shows the deletion dialog, and
						// false is returned so the caller also fills the list behind it.
						result = gameWorld.ReasonForDeletion == null;
					}
				}
				else
				{
					PlayerPrefs.DeleteKey("IsLogin");
					PlayerPrefs.DeleteKey("LoginWorldId");
					PlayerPrefs.Save();
					Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("Title");
					result = false;
				}
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Returns true when no world is registered or pre-registered, so an empty list also gives
	/// true.
	/// </summary>
	private bool CheckNewUser(List<GameWorld> gameWorldList)
	{
		foreach (GameWorld gameWorld in gameWorldList)
		{
			if (gameWorld.BeforeRegistFlg || gameWorld.RegistFlg)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Opens the view for the first world flagged recommended, and only if the view is not already
	/// active; it then sets the flag that pauses selection updates.
	/// </summary>
	private void ShowRecommendedWorld(List<GameWorld> gameWorldList)
	{
		foreach (GameWorld gameWorld in gameWorldList)
		{
			if (gameWorld.RecommendedWorldFlg && !Utility.IsActive(recommendedWorldView.gameObject))
			{
				isShowRecommendedWorldFlag = true;
				recommendedWorldView.SetRecommendedWorld(gameWorld);
				Utility.SetActiveRecursively(recommendedWorldView.gameObject, true);
				break;
			}
		}
	}

	private void OnGameStart(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// This is the world UpdateSelectedWorld stored in the button's Data; StartLoginWorld
			// ignores null.
			GameWorld world = ptr.targetObj.Data as GameWorld;
			StartLoginWorld(world);
		}
	}

	/// <summary>
	/// A world with a deletion reason gets a dialog instead of a login; otherwise LoginWorld runs
	/// as a game-model task.
	/// </summary>
	private void StartLoginWorld(GameWorld world)
	{
		if (world != null)
		{
			if (world.ReasonForDeletion != null)
			{
				ShowWorldDeletedMessage(world);
			}
			else
			{
				Solleren.TSS.Models.GameModel.Current.StartTask(new Task(LoginWorld()));
			}
		}
	}

	private void ShowWorldDeletedMessage(GameWorld world)
	{
		// The register choice goes to user registration unless the world has reached its maximum
		// registration count, in which case a second dialog shows that message.
		Solleren.TSS.Models.GameModel.Current.ShowDialog(world.ReasonForDeletion, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Register, delegate(string f)
		{
			Solleren.TSS.Models.GameModel.Current.CloseDialog();
			if (!world.IsMaxRegistCount)
			{
				Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("UserRegistration");
			}
			else
			{
				Solleren.TSS.Models.GameModel.Current.ShowDialog(TermDefinition.Instance.MaxRegisterCountMessage, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, delegate(string t)
				{
					Solleren.TSS.Models.GameModel.Current.CloseDialog();
				}), null);
			}
		}), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, delegate(string f)
		{
			Solleren.TSS.Models.GameModel.Current.CloseDialog();
		}));
	}

	private void ShowTransferErrorMessage(GameWorld world)
	{
		// StartRegister shows this for a transfer world that has an error message; the inquiry
		// button opens a mail link to the inquiry address before closing the dialog.
		Solleren.TSS.Models.GameModel.Current.ShowDialog(world.ElnotixTransferErrorMessage, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Inquiry, delegate(string f)
		{
			Application.OpenURL("mailto:" + TermDefinition.Instance.InquiryMailAddress);
			Solleren.TSS.Models.GameModel.Current.CloseDialog();
		}), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, delegate(string f)
		{
			Solleren.TSS.Models.GameModel.Current.CloseDialog();
		}), CommonDialogWindow.DialogSize.Wide);
	}

	private void LateUpdate()
	{
		UpdateSelectedWorld();
	}

	private void UpdateSelectedWorld()
	{
		// While the recommended view is open nothing else runs; the flag clears itself once the
		// view becomes inactive, so selection resumes on the next frame.
		if (isShowRecommendedWorldFlag)
		{
			isShowRecommendedWorldFlag = Utility.IsActive(recommendedWorldView.gameObject);
			return;
		}
		// Nothing happens until the world list has arrived and an item is snapped.
		if (_gameWorldList == null || !(scrollList.SnappedItem != null))
		{
			return;
		}
		// Work runs only when the snapped index changes, so the detail view and buttons are not
		// rebuilt every frame.
		if (lastSelectedIndex != scrollList.SnappedItem.Index)
		{
			lastSelectedIndex = scrollList.SnappedItem.Index;
			// The snapped item's index goes straight into _gameWorldList, so list items must keep
			// the order of the list given to listView.SetData.
			GameWorld gameWorld = _gameWorldList[scrollList.SnappedItem.Index];
			detailView.SetData(gameWorld);
			Solleren.TSS.Models.GameModel.Current.SetWorld(gameWorld);
			UIButton activeButton = null;
			if (gameWorld.RegistFlg)
			{
				startButton.Hide(false);
				registButton.Hide(true);
				activeButton = startButton;
			}
			else
			{
				startButton.GetComponent<UIButton>().Hide(true);
				registButton.GetComponent<UIButton>().Hide(false);
				activeButton = registButton;
			}
			// The button is disabled while the world has a maintenance comment, and register is
			// also disabled once the world's registration count is maxed; for example, an
			// unregistered world with no comment and a maxed count gets a disabled register
			// button.
			activeButton.controlIsEnabled = (gameWorld.MaintenanceComment == null);
			if (activeButton.controlIsEnabled && !gameWorld.RegistFlg)
			{
				activeButton.controlIsEnabled = !gameWorld.IsMaxRegistCount;
			}
			// OnGameStart reads this Data back when start is tapped.
			activeButton.Data = gameWorld;
		}
	}

	private void GetGameWorld(Action<GetGameWorldResponse> callBackFunc)
	{
		// Without a login token a RESTART error is raised; otherwise the fetch runs as a task and
		// the callback fires only when it finishes without error.
		if (string.IsNullOrEmpty(Solleren.TSS.Models.GameModel.Current.LoginInfo.LoginToken))
		{
			Solleren.TSS.Models.Tasks.RpcoderException ex = new Solleren.TSS.Models.Tasks.RpcoderException("RESTART", TermDefinition.Instance.ErrorLoginToken, null);
			Solleren.TSS.Models.GameModel.Current.HandleRpcoderException(new Solleren.TSS.Models.Tasks.RpcoderException[] { ex });
		}
		else
		{
			Solleren.TSS.Models.GameModel.Current.StartTask(Solleren.TSS.Models.Tasks.ApiExtensions.GetGameWorldAsync(Solleren.TSS.Models.GameModel.Current.Api, Solleren.TSS.Models.GameModel.Current.LoginInfo.LoginToken, Solleren.TSS.Models.GameModel.Current.Config.ClientVersion, "YOUR_CLIENT_HASH").OnComplete(delegate(Task<GetGameWorldResponse> t)
			{
				if (t.Error == null)
				{
					callBackFunc(t.Result);
				}
			}));
		}
	}

	private void GotoSceneStart(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("Title");
		}
	}

	private void OnRegister(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			StartRegister();
		}
	}

	private void StartRegister()
	{
		// This is the world UpdateSelectedWorld last put into the game model.
		GameWorld world = Solleren.TSS.Models.GameModel.Current.World;
		// The nullable transfer flag counts only when it holds true.
		if ((world.IsElnotixTransferWorld.HasValue && world.IsElnotixTransferWorld.GetValueOrDefault()) && world.ElnotixTransferErrorMessage != null)
		{
			ShowTransferErrorMessage(world);
		}
		else if (world.TakingOverFlg && world.BeforeRegistFlg)
		{
			// Child models and take-over state are set up before the take-over scene opens.
			Solleren.TSS.Models.GameModel.Current.CreateChildModels();
			Solleren.TSS.Models.GameModel.Current.TakeOver.Init();
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("TakeOverWorld");
		}
		else
		{
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("UserRegistration");
		}
	}

	/// <summary>
	/// Runs as a task iterator: the indicator stays up while the world login runs, with 60 passed
	/// to StartTask, and the scene moves on only if no error occurred.
	/// </summary>
	private IEnumerator LoginWorld()
	{
		Solleren.TSS.Models.GameModel game = Solleren.TSS.Models.GameModel.Current;
		Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
		bool hasError = false;
		yield return game.StartTask(game.LoginWorld(Solleren.TSS.Models.GameModel.Current.World.WorldId).OnComplete(delegate(Task t)
		{
			hasError = (t.Error != null);
			if (!hasError)
			{
				// Saving the world id with IsLogin lets AutoLogin enter this world next time.
				PlayerPrefs.SetString("IsLogin", "true");
				PlayerPrefs.SetInt("LoginWorldId", Solleren.TSS.Models.GameModel.Current.World.WorldId);
				PlayerPrefs.Save();
			}
		}), 60);
		// The indicator ends whether or not the login failed.
		Solleren.TSS.Models.GameModel.Current.IndicatorController.EndIndicator();
		if (!hasError)
		{
			NextScene();
		}
	}

	private void NextScene()
	{
		// Scene history is cleared first; then history mode goes to Profile, a user still in the
		// tutorial to Quest, and anyone else to City, so with history mode off and IsTutorial true
		// the result is Quest.
		Solleren.TSS.Models.GameModel.Current.SceneChanger.Clear();
		string text = string.Empty;
		if (Solleren.TSS.Models.GameModel.Current.LoginInfo.IsHistoryMode)
		{
			text = "Profile";
		}
		else if (Solleren.TSS.Models.GameModel.Current.User.IsTutorial)
		{
			text = "Quest";
		}
		else
		{
			text = "City";
		}
		// Auto-login forces the change, while a manual start goes through the AnimationScreen
		// transition.
		if (isAutoLogin)
		{
			Solleren.TSS.Models.GameModel.Current.SceneChanger.ForceChange(text);
		}
		else
		{
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change(text, "AnimationScreen");
		}
	}
}
