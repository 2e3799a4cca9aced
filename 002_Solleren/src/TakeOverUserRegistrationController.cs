/*
 * Runs the user registration flow for taking over a world. One ViewModel is shared by the
 * location-select view and the name-entry view. The flow opens on the location panel; the
 * name-entry view later starts a TakeOverRegister task. That coroutine checks that the selected
 * world still exists. It then calls TakeOverRegisterUser while a loading indicator shows. On
 * failure it sends the user to Title; on success it logs a KPI event and tells the name-entry view
 * the registration finished.
 */
using System.Collections;
using UnityEngine;
using Solleren;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.NativeCodes;

public class TakeOverUserRegistrationController : MonoBehaviour
{
	[SerializeField]
	LocationSelectView locationSelectView;

	[SerializeField]
	UserNameEntryView userNameEntryView;

	UIPanelManager panelManager;

	public WorldSelectionViewModel ViewModel = new WorldSelectionViewModel();

	void Awake()
	{
		// A GameObject named "UIPanelManager" must exist in the scene, or this line throws. Awake
		// runs before Start, so panelManager is ready for BringIn.
		panelManager = GameObject.Find("UIPanelManager").GetComponent<UIPanelManager>();
		
	}
	
	private void Start()
	{
		// ワールドID、ワールド名を設定
		ViewModel.worldId = GameModel.Current.World.WorldId;
		ViewModel.worldName = GameModel.Current.World.WorldName;

		// ここでのチーム招待は不可能なのでフラグをオフに
		ViewModel.CanInvite = false;

		GameModel.Current.SceneChanger.AdjustScreen();
		GameModel.Current.SceneChanger.FadeIn();

		// 貰い引き継ぎのユーザー登録フローは冒険者名入力から
		userNameEntryView.ViewModel = ViewModel;
		// Returns a new Task each time, so every registration attempt runs a fresh coroutine.
		userNameEntryView.RegisterTaskGenerator = () =>
		{
			return new Solleren.IteratorTasks.Task( TakeOverRegister );
		};

		// 出身地選択画面
		locationSelectView.ViewModel = ViewModel;
		locationSelectView.MoveForward = MoveForward;
		locationSelectView.MoveBack = MoveBack;

		userNameEntryView.MoveBack = MoveBack;

		// 貰い引き継ぎのデフォルト冒険者名は引き継ぎ先ワールドAPIのユーザー名に差し替える
		TakingOverWorldInfo info = GameModel.Current.TakeOver.GetTakingOverWorldInfo( GameModel.Current.TakeOver.SelectWorldId );
		// When no world info is found, the name-entry view keeps its default name and IsTakeOver
		// stays unset.
		if( info != null )
		{
			userNameEntryView.DefaultUserName = info.UserName;
			userNameEntryView.IsTakeOver = true;
		}

		panelManager.BringIn( locationSelectView.GetComponent<UIPanel>() );
	}

	private void MoveForward()
	{
		panelManager.MoveForward();
		GameModel.Current.Fader.FadeIn();
	}

	private void MoveBack()
	{
		// At panel index 1, backing out leaves the scene after a confirmation. Any other index
		// steps back one panel and fades in.
		if( panelManager.CurrentPanel.index == 1 )
		{
			GameModel.Current.ShowConfirmDialog( TermDefinition.Instance.BackToTakeOverConfirmation, () =>
			{
				GameModel.Current.SceneChanger.Back();
			}
			);
		}
		else
		{
			panelManager.MoveBack();
			GameModel.Current.Fader.FadeIn();
		}
	}

	private IEnumerator TakeOverRegister()
	{
		GameModel game = GameModel.Current;

		// If the selected world is no longer among the take-over worlds, an error dialog is shown
		// and its Close button returns to Title. The indicator is never started on this path.
		if( !game.TakeOver.ExistTakeOverWorld( game.TakeOver.SelectWorldId ) )
		{
			GameModel.Current.ShowDialog( TermDefinition.Instance.SystemErrorMessage,
				new CommonDialogWindow.ButtonStruct
				(
					TermDefinition.Instance.Close,
					( name ) =>
					{
						GameModel.Current.SceneChanger.Change( "Title" );
						GameModel.Current.CloseDialog();
					}
				)
			);

			yield break;
		}
	
		GameModel.Current.IndicatorController.BeginIndicator();

		string deviceName = SystemBinding.GetDeviceName();

		bool hasError = false;

		yield return game.StartTask( game.TakeOverRegisterUser ( 
			ViewModel.userName,
			ViewModel.worldId,
			game.TakeOver.SelectWorldId,
			(int)ViewModel.directionId,
			deviceName,
			// 報酬情報が０枚の場合、自ワールドAPIの引き継ぎカードを送信しない
			game.TakeOver.SubWorldCards.Count != 0 ? game.TakeOver.SubWorldCards : null ).OnComplete( ( t ) =>
			{
				// hasError is set inside the completion callback and read only after the yield has
				// finished.
				hasError = t.Error != null;
			}
		), 120 );

		// The indicator is ended before the error check, so it closes on both the success and
		// failure paths.
		GameModel.Current.IndicatorController.EndIndicator();

		if( hasError )
		{
			GameModel.Current.ShowConfirmDialog( TermDefinition.Instance.FailedRegisterContinuationMessage,
				() =>
				{
					GameModel.Current.SceneChanger.Change( "Title" );
				}
			);
			yield break;
		}

		// 引き継ぎKPI
		GameModel.Current.KpiDriver.LogEvent( "TakeOverRegisterEnd" );

		// Reached only when registration succeeded.
		userNameEntryView.FinishRegister();
		
		yield return null;
	}

}
