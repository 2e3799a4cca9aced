/*
 * Builds the screen for picking a world to take over from. Start logs a KPI event and requests the
 * take-over worlds for the login token and current world. On success it loads master data. If only
 * one playable world exists, it skips the list and goes straight to a confirmation dialog.
 * Otherwise it fills the list, sets the header texts, and brings in the notice panel. If either
 * request reports an error, nothing further runs here. The confirm dialog stores the chosen world
 * in TakeOver.SelectWorldId, which later scenes read.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class TakeOverWorldController : MonoBehaviour
{
	/**
	 * スクロールリストのアイテムテンプレート
	 */
	[SerializeField]
	GameObject worldListItemPrefab;
	/**
	 * 引継ぎワールド選出スクロールリスト
	 */
	[SerializeField]
	UIScrollList worldScrollList;
	/**
	 * ビュー群
	 */
	[SerializeField]
	TakeOverWorldView takeOverWorldView;
	/**
	 * 引継ぎ説明文ビューのコントローラ
	 */
	[SerializeField]
	TakeOverNoticePanelView takeOverNoticePanelView;
	/**
	 * 戻るボタン
	 */
	[SerializeField]
	CommonUIButton backButton;

	/// <summary>
	/// The back button is wired in Awake, so it works before the world request in Start completes.
	/// </summary>
	private void Awake()
	{
		// 戻るボタンにDelegateを登録する
		backButton.SetInputDelegate(OnBackButton);

		// 戻るボタンのテキストを変更する
		backButton.Text = TermDefinition.Instance.Back;
	}
	
	void Start ()
	{
		// 引き継ぎKPI
		GameModel.Current.KpiDriver.LogEvent ("TakeOverRegisterStart");

		GameModel game = GameModel.Current;
		game.SceneChanger.AdjustScreen();

		// 引き継ぎ先ワールドを取得する
		game.TakeOver.GetTakingWorld (game.LoginInfo.LoginToken, game.World.WorldId ).OnComplete ( (t) =>
		{
			// エラー情報がなければワールド情報を反映させる
			if (t.Error == null)
			{
				// Masters are loaded only after the world list arrived without error. The task is
				// started below, after its completion handler is attached.
				var task = GameModel.Current.Master.LoadMasters().OnComplete( (m) =>
				{
					if (m.Error == null)
					{
						game.SceneChanger.FadeIn();

						// カードが表示されるワールドが1つのみであれば、確認画面を表示して次へを開く
						if( GameModel.Current.TakeOver.IsPlayTakeOverWorldSingle() )
						{
							// The list view is not used on this path, so its texts are emptied.
							takeOverWorldView.ClearString();
							// Passes the first world with RegistFlg set. Passing true makes
							// Confirm go to TakeOverConfirmation and Back go to WorldSelection.
							ShowConfirmDialog( t.Result.TakingOverWorld.Find( ( x ) => { return x.RegistFlg; } ), true );
						}
						else
						{
							// The header takes its count from the model's TakingOverCardNum, while
							// the notice below uses the count in the response.
							takeOverWorldView.SetData(GameModel.Current.TakeOver.TakingOverCardNum);

							// ワールドリストを書き換える
							SetWorldList(t.Result.TakingOverWorld);

							// 貰い引き継ぎ条件クリアメッセージを書き換え
							takeOverNoticePanelView.SetData( t.Result.TakingOverCardNum );

							// 閉じるボタンの挙動を登録
							takeOverNoticePanelView.CloseButton.SetInputDelegate( OnNoticePanelCloseButton );

							// 引き継ぎメッセージを表示する
							takeOverNoticePanelView.GetComponent<UIPanel>().BringIn();
						}
					}
				});

				game.StartTask(task);
			}
		});
	}

	/**
	 * 引き継ぎワールド一覧を書き換える
	 */
	private void SetWorldList( System.Collections.Generic.List<TakingOverWorldInfo> datas )
	{
		// Rows for worlds with RegistFlg get an enabled button and user and card lines. The button
		// carries the world info as Data so the tap handler can recover it. Rows for other worlds
		// get a disabled button and the not-played message.
		foreach (Solleren.TSS.RPC.TakingOverWorldInfo data in datas)
		{
			GameObject item = GameObject.Instantiate(worldListItemPrefab) as GameObject;
			var worldListItem = item.GetComponent<TakeOverWorldListItem>();

			worldListItem.SelectionButton.Text = TermDefinition.Instance.Confirm;
			worldListItem.WorldName.Text = data.WorldName;

			// 引き継ぎ可能なワールドはプレイ済みなので条件付きで引き継ぎが可能なことを教える
			if( data.RegistFlg )
			{
				worldListItem.SelectionButton.Data = data;
				worldListItem.SelectionButton.SetInputDelegate( OnMainWorldAcceptButton );
				worldListItem.SelectionButton.controlIsEnabled = true;
				worldListItem.UserName.Text = TermDefinition.Instance.UserName + " : " + data.UserName;
				worldListItem.CardNum.Text = TermDefinition.Instance.NumberOfCards + " : " + data.CardCount.ToString();
			}
			else
			{
				worldListItem.SelectionButton.controlIsEnabled = false;
				worldListItem.UserName.Text = string.Empty;
				worldListItem.CardNum.Text = TermDefinition.Instance.TakeOverNotPlayWorld;
			}
			UIListItemContainer container = item.GetComponent<UIListItemContainer>();
			worldScrollList.AddItem(container);
		}
	}

	private void OnMainWorldAcceptButton(ref POINTER_INFO ptr)
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			// The world is read back from the tapped button's Data. If the object is not
			// TakingOverWorldInfo, the as-cast yields null and the tap is ignored.
			TakingOverWorldInfo info = ( (IEZDragDrop)ptr.targetObj ).Data as Solleren.TSS.RPC.TakingOverWorldInfo;

			if( info == null )
				return;

			ShowConfirmDialog( info, GameModel.Current.TakeOver.IsPlayTakeOverWorldSingle() );
		}
	}

	/// <summary>
	/// The message is the confirm text, a blank line, then world, user and card count lines, each
	/// as label, colon term, value. With a single world, both buttons change scene without closing
	/// the dialog. Otherwise Back only closes the dialog, and Confirm closes it and opens
	/// TakeOverCards.
	/// </summary>
	private void ShowConfirmDialog( TakingOverWorldInfo info, bool isPlaySingleWorld )
	{
		string text = TermDefinition.Instance.TakeOverMainWorldConfirmMessage + "\n\n";
		text += TermDefinition.Instance.TakeOverMainWorld + TermDefinition.Instance.Colon + info.WorldName + "\n";
		text += TermDefinition.Instance.UserName + TermDefinition.Instance.Colon + info.UserName + "\n";
		text += TermDefinition.Instance.NumberOfCards + TermDefinition.Instance.Colon + info.CardCount;
		GameModel.Current.ShowDialog( text,
			new CommonDialogWindow.ButtonStruct
			(
				TermDefinition.Instance.Confirm,
				( x ) =>
				{
					// Set before any scene change, because the confirmation and registration
					// scenes look up the world by this id.
					GameModel.Current.TakeOver.SelectWorldId = info.WorldId;
					if( isPlaySingleWorld )
					{
						GameModel.Current.SceneChanger.Change( "TakeOverConfirmation" );
					}
					else
					{
						GameModel.Current.CloseDialog();
						GameModel.Current.SceneChanger.Change( "TakeOverCards" );
					}
				}
			),
			new CommonDialogWindow.ButtonStruct
			(
				TermDefinition.Instance.Back,
				( x ) =>
				{
					if( isPlaySingleWorld )
					{
						GameModel.Current.SceneChanger.Change( "WorldSelection" );
					}
					else
					{
						GameModel.Current.CloseDialog();
					}
				}
			),
			CommonDialogWindow.DialogSize.Wide
		);
	}
	private void OnBackButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.Change("WorldSelection");
		}
	}

	/**
	 * 説明画面を閉じるボタンの挙動
	 */
	private void OnNoticePanelCloseButton( ref POINTER_INFO ptr )
	{
		// Only dismisses the notice panel; the world list behind it stays as built.
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			takeOverNoticePanelView.GetComponent<UIPanel>().Dismiss();
		}
	}
}
