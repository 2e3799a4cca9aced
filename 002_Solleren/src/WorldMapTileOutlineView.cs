/*
 * Shows a pop-up summary for a selected world-map tile: its name and coordinates, alliance, owner,
 * rank title, element icon, a live protection countdown and any pending territory operation.
 * Initialize must run before Display, because Display and the button handlers read MapController
 * and the button delegates are wired there. Display fills the labels and places the panel left or
 * right of the tap. It starts a one-second countdown coroutine, and a coroutine that waits one
 * frame before raising TroopDispatchTutorialChanged with a hint chosen by the tile's distance from
 * the current village. Most buttons close the panel and then open the sortie screen, the detail
 * window or the bookmark dialogs, while the report button switches scene; isClose lets OnDisable
 * do the close-time cleanup only when Close was not the cause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Views;

public class WorldMapTileOutlineView : EventDrivenBehavior
{
	/// <summary>
	/// Raised with (null, Vector3.zero) to clear the current hint, then with a tutorial and a world
	/// position to show a new one; it fires only when a handler is attached.
	/// </summary>
	public event Action<Solleren.TSS.ViewModels.Tutorial, Vector3> TroopDispatchTutorialChanged;

	[SerializeField] protected CommonPanelBackground background;
	[SerializeField] protected SimpleSprite element;
	[SerializeField] protected SpriteText territoryName;
	[SerializeField] protected SpriteText allianceLabel;
	[SerializeField] protected SpriteText allianceName;
	[SerializeField] protected SpriteText ownerLabel;
	[SerializeField] protected SpriteText ownerName;
	[SerializeField] protected UIButton detailButton;
	[SerializeField] protected UIButton bookmarkButton;
	[SerializeField] protected UIButton tileReportButton;
    [SerializeField] private UIButton dispatchButton;
    [SerializeField] private GameObject bookmarkNameInputDialogPrefab;
    [SerializeField] private GameObject bookmarkTypeSelectDialogPrefab;
    [SerializeField] private SpriteText protectEndTime;
	[SerializeField] private SpriteText mapTileStatusText;
    /// <summary>
    /// Both dialogs are created on first use by their getters and reused afterwards.
    /// </summary>
    private InputDialog bookmarkNameInputDialog;
    private BookmarkTypeSelectDialog bookmarkTypeSelectDialog;
	/// <summary>
	/// Set by Close and OnDisable and cleared by Display, so it reflects whether the current
	/// showing has already been closed.
	/// </summary>
	private bool isClose;
	/// <summary>
	/// Date string parsed again on every countdown tick, so it must stay valid while
	/// UpdateProtectEndTime runs.
	/// </summary>
	private string protectEndTimeStrings = string.Empty;

	public UIBistateInteractivePanel Panel { get; set; }
	public MapTileDetailViewModel ViewModel { get; set; }
	public SortieController SortieController { get; set; }

	public WorldMapController MapController { get; private set; }
	public TileOutlineAndDetailController PanelController { get; private set; }

	private void Awake()
	{
		// These scene lookups by object name are replaced by the references passed to Initialize;
		// MapController is only ever set there.
		PanelController = GameObject.Find("TileOutlineAndDetailController").GetComponent<TileOutlineAndDetailController>();
		this.SortieController = GameObject.Find("SortieController").GetComponent<SortieController>();
	}

	public void Initialize(TileOutlineAndDetailController tileOutlineController, WorldMapController mapController, SortieController sortieController)
	{
		MapController = mapController;
		this.SortieController = sortieController;

		PanelController = tileOutlineController;
		this.allianceLabel.Text = "[#24162A]" + TermDefinition.Instance.Alliance;

		this.background.CloseButton.SetInputDelegate(OnCloseButton);
		Panel = GetComponent<UIBistateInteractivePanel>();

		this.ownerLabel.Text = "[#24162A]" + TermDefinition.Instance.Owner;

		this.detailButton.Text = TermDefinition.Instance.MapDetail.Trim();
		this.detailButton.SetInputDelegate(OnDetailButton);
		this.bookmarkButton.Text = TermDefinition.Instance.Bookmark.Trim();
		this.bookmarkButton.SetInputDelegate(OnBookmarkButton);
		this.tileReportButton.Text = TermDefinition.Instance.TileReport.Trim();
		this.tileReportButton.SetInputDelegate(OnTileReportButton);
		this.dispatchButton.Text = TermDefinition.Instance.Dispatch.Trim();
		this.dispatchButton.SetInputDelegate(OnDispatchButton);

		mapTileStatusText.Text = string.Empty;
	}

	public void Display(Vector3 pos, MapTileDetailViewModel model)
	{
		SimpleVillage user = null;

		ViewModel = model;
		isClose = false;
		StopCoroutine("UpdateProtectEndTime");

		// This must follow the ViewModel assignment, because the bookmark checks read
		// ViewModel.TilePos.
		SetBookmarkButtonControlIsEnabled();

		var tilePos = ViewModel.TilePos;
		if (ViewModel.MapTile.Detail != null)
		{
			user = ViewModel.MapTile.Detail.SimpleVillage as SimpleVillage;
			// A queued operation for this village turns on the red status line; with no queue
			// entry the line is hidden.
			var territoryQueue = MapController.MapModel.TerritoryQueue.GetByVillageID(user.VillageId);
			if (territoryQueue != null)
			{
				Utility.SetActiveSelf(mapTileStatusText.gameObject, true);
				SetMapTileStatusText((QueueOperationKind)territoryQueue.OperationKindId);
			}
			else
			{
				Utility.SetActiveSelf(mapTileStatusText.gameObject, false);
			}

			this.territoryName.Text = "[#24162A]" + user.VillageName;
			this.territoryName.Text += "\n" + "(" + tilePos.X + "," + tilePos.Y + ")";
			this.allianceName.Text = user.Alliance.AllianceName;

			if (ViewModel.MapTile.Detail.ProtectEndDate != null)
			{
				protectEndTime.gameObject.SetActive(true);
				this.protectEndTimeStrings = ViewModel.MapTile.Detail.ProtectEndDate;
				StartCoroutine("UpdateProtectEndTime");
			}
			else
			{
				this.protectEndTime.Text = string.Empty;
				this.protectEndTimeStrings = string.Empty;
				protectEndTime.gameObject.SetActive(false);
			}
		}
		else
		{
			this.territoryName.Text = "[#24162A]" + TermDefinition.Instance.EmptyTile;
			this.territoryName.Text += "\n" + "(" + tilePos.X + "," + tilePos.Y + ")";
			this.allianceName.Text = TermDefinition.Instance.NPC;

			this.protectEndTime.Text = string.Empty;
			this.protectEndTimeStrings = string.Empty;
			protectEndTime.gameObject.SetActive(false);
			
			Utility.SetActiveSelf(mapTileStatusText.gameObject, false);
		}
		// The panel title joins the first two strings returned for the tile's rank with a space.
		var rank = GameModel.Current.WorldMap.GetTileRankString(ViewModel.MapTile);
		this.background.Title = rank[0] + " " + rank[1];

		int elementId = MapTileViewModel.GetTileElement(ViewModel.MapTile);
		// An element id of -1 means the tile has no element, so the icon is hidden instead of
		// indexing ElementIconUVs.
		if (elementId == -1)
		{
			this.element.Hide(true);
		}
		else
		{
			this.element.Hide(false);
			this.element.SetUVs(Constants.ElementIconUVs[elementId]);
		}
		
		this.transform.localPosition = KeepAwayWindow(transform, pos);
		if (user != null)
		{
			this.ownerName.Text = user.User.UserName;
		}
		else
		{
			this.ownerName.Text = TermDefinition.Instance.NPC;
		}
		// A new tutorial check starts on every Display and is never stopped here; it sees whatever
		// ViewModel is current one frame later.
		StartCoroutine(CheckTutorialTileRank());
	}

	/// <summary>
	/// For example, a leader whose tile has a personal bookmark but no alliance bookmark keeps the
	/// button enabled, while an ordinary member with a personal bookmark has it disabled.
	/// </summary>
	void SetBookmarkButtonControlIsEnabled() {
		bool controlIsEnabled = true;
		
		if(GameModel.Current.User.AlliancePostType == AlliancePost.Leader
		   || GameModel.Current.User.AlliancePostType == AlliancePost.SubLeader) {
			// リーダー、サブリーダーで自分と聯盟の居住権を設定済みならば設定不可
			controlIsEnabled = !(HasPersonalBookmark() && HasAllianceBookmark());
		}
		else {
			// 自分の居住権を設定済みなら設定不可
			controlIsEnabled = !HasPersonalBookmark();
		}
		
		bookmarkButton.controlIsEnabled = controlIsEnabled;
	}
	
	/// <summary>
	/// An unknown kind still writes the red colour prefix, just with empty text after it.
	/// </summary>
	void SetMapTileStatusText(QueueOperationKind kindId) {
		var text = string.Empty;
		switch (kindId)
		{
			case QueueOperationKind.RemoveTerritory:
			case QueueOperationKind.RemoveTerritoryByAlliancePost:
				text = TermDefinition.Instance.DuringDestruction;
				break;
			case QueueOperationKind.TerritoryToVillage:
				text = TermDefinition.Instance.DuringTerritoryToVillage;
				break;
			case QueueOperationKind.VillageToTerritory:
				text = TermDefinition.Instance.DuringVillageToTerritory;
				break;
			default:
				text = string.Empty;
				break;
		}
		mapTileStatusText.Text = "[#FF3C3C]" + text;
	}

	public void Close()
	{
		// The flag is set before hiding, so if hiding disables the object, OnDisable skips the
		// cleanup this close path already handles.
		isClose = true;
		Panel.Hide();
	}

    /// <summary>
    /// Created once under the panel's parent at z -20 and left inactive until its Display is
    /// called.
    /// </summary>
    InputDialog getInputDialog()
    {
        if (bookmarkNameInputDialog == null)
        {
            GameObject obj = Instantiate( bookmarkNameInputDialogPrefab ) as GameObject;
            obj.transform.parent = transform.parent;
            obj.transform.localPosition = new Vector3( 0f, 0f, -20f );
            bookmarkNameInputDialog = obj.GetComponent<InputDialog>();
			
            obj.SetActive( false );
        }
        return bookmarkNameInputDialog;
    }
	
    BookmarkTypeSelectDialog getBookmarkTypeSelectDialog()
    {
        if (bookmarkTypeSelectDialog == null)
        {
            GameObject obj = Instantiate( bookmarkTypeSelectDialogPrefab ) as GameObject;
            obj.transform.parent = transform.parent;
            obj.transform.localPosition = new Vector3( 0f, 0f, -20f );
            bookmarkTypeSelectDialog = obj.GetComponent<BookmarkTypeSelectDialog>();
			
            obj.SetActive( false );
        }
        return bookmarkTypeSelectDialog;
    }
	
	/// <summary>
	/// Only a tap acts. It closes the panel, makes the village nearest the tile current, then opens
	/// the sortie screen for that tile.
	/// </summary>
	private void OnDispatchButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
			
			short x = ViewModel.TilePos.X;
			short y = ViewModel.TilePos.Y;
			GameModel.Current.WorldMap.Village.SetCurrentVillageToNearest(x, y);
			
			this.SortieController.Show(x, y, ViewModel.MapTile);
		}
	}

	public void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
			// Unlike Close alone, this also clears the tutorial hint and shows the location
			// balloon again.
			HideTroopDispatchTutorial();
			
			MapController.ShowLocationBalloon();
		}
	}

	private void OnDetailButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
			PanelController.DisplayMapTileDetailWindow(ViewModel.TilePos.X, ViewModel.TilePos.Y);
		}
	}

	private void OnBookmarkButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
			HideTroopDispatchTutorial();
			
			SetBookmark();
		}
	}

	private void OnTileReportButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// TileReport表示のための処理

			// 他画面でのWebView使用中は閉じる
			GameModel.Current.WebViewController.Close();
			
			// タイル位置を設定
			GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.AllianceTileReport;
			// For tile (12, -3) this yields "&x=12&y=-3", a query fragment for the report page.
			GameModel.Current.HtmlData.MapTilePos = "&x="+ViewModel.TilePos.X.ToString()+"&y="+ViewModel.TilePos.Y.ToString();
				
			// シーン遷移(表示を優先するためクローズはここではしない)
			GameModel.Current.SceneChanger.Change("Report");
		}
	}

	/// <summary>
	/// Members allowed alliance bookmarks pick the type first; everyone else goes straight to a
	/// personal bookmark.
	/// </summary>
	void SetBookmark()
	{
		// 聯盟権限持ってるならブックマーク種類を選択
		if (GameModel.Current.User.CanAllianceBookmark())
		{
			SelectBookmarkType(
				() => SetPersonalBookmark(),
				() => SetAllianceBookmark()
			);
		}
		else
		{
			SetPersonalBookmark();
		}
	}

	void SetPersonalBookmark()
	{
		// The limit is reached when the count equals or exceeds the maximum, e.g. a maximum of 10
		// with 10 saved bookmarks shows the limit message and asks for no name.
		bool maxBookmark = GameModel.Current.Master.SmallMasters.Data.BookmarkCountMax <= GameModel.Current.WorldMap.PersonalBookmarks.Count;
		if (maxBookmark)
		{
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.PersonalBookmarkMaxMessage);
			return;
		}
		
		InputBookmarkName( (string name) => {
			// The success dialog appears only when the request completes with no error; a failed
			// request shows nothing from here.
			GameModel.Current.WorldMap.SetPersonalBookmark(ViewModel.TilePos, name).OnComplete(t =>
			{
				if (t.Error == null)
				{
					GameModel.Current.ShowOkDialog(TermDefinition.Instance.SetBookmarkSuccess);
				}
			});
		} );
	}
		
	void SetAllianceBookmark()
	{
		// Same check as the personal bookmark, against the alliance limit and the alliance
		// bookmark list.
		bool maxBookmark = GameModel.Current.Master.SmallMasters.Data.AllianceBookmarkCountMax <= GameModel.Current.WorldMap.AllianceBookmarks.Count;
		if (maxBookmark)
		{
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.AllianceBookmarkMaxMessage);
			return;
		}

		InputBookmarkName( (string name) => {
			GameModel.Current.WorldMap.SetAllianceBookmark(ViewModel.TilePos, name).OnComplete(t =>
			{
				if (t.Error == null)
				{
					GameModel.Current.ShowOkDialog(TermDefinition.Instance.SetBookmarkSuccess);
				}
			});
		} );
	}
	
	/// <summary>
	/// The dialog is pre-filled with a default name built from the tile's X and Y, and the callback
	/// receives the name that was confirmed.
	/// </summary>
	void InputBookmarkName( System.Action<string> callback )
	{
		getInputDialog()
			.Display( TermDefinition.Instance.InputBookmarkDialogText
					, TermDefinition.Instance.Header_BookmarkRegister
					, string.Format( TermDefinition.Instance.BookmarkDefaultName, ViewModel.TilePos.X, ViewModel.TilePos.Y )
					, TermDefinition.Instance.Confirm
					, TermDefinition.Instance.Cancel
					, callback
					, null );
	}
	
	void SelectBookmarkType( System.Action onBookmark, System.Action onAllianceBookmark  )
	{
		var dialog = getBookmarkTypeSelectDialog();
		// Each type's button is disabled when this tile already has a bookmark of that type.
		dialog.EnablePersonalBookmarkButton( !HasPersonalBookmark() );
		dialog.EnableAllianceBookmarkButton( !HasAllianceBookmark() );
		dialog.Display( onBookmark, onAllianceBookmark );
	}

	/// <summary>
	/// Only x moves: a tap at pos.x 0.7 puts the panel at x -130, and one at 0.3 or exactly 0.5
	/// puts it at 130; y and z keep the panel's current values.
	/// </summary>
	public Vector3 KeepAwayWindow(Transform transform, Vector3 pos)
	{
		float xPos = pos.x > 0.5f ? -130f : 130f;
		return new Vector3(xPos, transform.localPosition.y, transform.localPosition.z);
	}

	/// <summary>
	/// Refreshes the label once a second until the remaining time turns negative, then clears and
	/// hides it and ends; at exactly zero ticks the label is shown one more time.
	/// </summary>
	IEnumerator UpdateProtectEndTime()
	{
		while (true)
		{
			TimeSpan ts = GetRemainingTimeSpan(this.protectEndTimeStrings);

			if (ts.Ticks < 0)
			{
				this.protectEndTime.Text = string.Empty;
				this.protectEndTime.gameObject.SetActive(false);
				yield break;
			}

			this.protectEndTime.Text = GetRemainingProtectTime(ts);
			yield return new WaitForSeconds(1.0f);
		}
	}

	string GetRemainingProtectTime(TimeSpan ts)
	{
		return "[#FF3C3C]" + string.Format(TermDefinition.Instance.RemainingProtectTime, Constants.GetTimeSpanString(ts));
	}

	TimeSpan GetRemainingTimeSpan(string protectEndTime)
	{
		// DateTime.Parse throws on a string it cannot read, which would end the countdown
		// coroutine with an exception.
		return DateTime.Parse(protectEndTime) - GameModel.Current.Now;
	}

	/// <summary>
	/// Waits one frame, clears any hint, then picks one by grid offset from the current village:
	/// the same tile, more than one step away on either axis, or an adjacent tile (diagonals
	/// included) with or without tile power 1. For example, village (10,10) and tile (11,9) give
	/// offsets 1 and 1, so the tile counts as adjacent.
	/// </summary>
	IEnumerator CheckTutorialTileRank()
	{
		yield return null;
		
		if (TroopDispatchTutorialChanged != null)
		{
			TroopDispatchTutorialChanged(null, Vector3.zero);

			Village village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
			Point sorce = new Point(village.VillageX, village.VillageY);
			Point target = ViewModel.TilePos;
			int xOffset = Math.Abs(sorce.X - target.X);
			int yOffset = Math.Abs(sorce.Y - target.Y);
			
			// 現在位置タイルだったら
			if (xOffset == 0 && yOffset == 0)
			{
				Vector3 pos = new Vector3();
				pos = this.transform.position;
				// The hint goes to the side opposite the panel's world x, at a fixed height of 137
				// and 2 units nearer on z.
				pos.x = pos.x > 0 ? -72.0f : 72.0f;
				pos.y = 137.0f;
				pos.z -= 2.0f;
				TroopDispatchTutorialChanged(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationMessage), pos);
				ShowMapTileGuide();
			}
			// 出陣距離外だったら
			else if (xOffset > 1 || yOffset > 1)
			{
				Vector3 pos = new Vector3();
				pos = this.transform.position;
				pos.x = pos.x > 0 ? -72.0f : 72.0f;
				pos.y = 137.0f;
				pos.z -= 2.0f;
				TroopDispatchTutorialChanged(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.WarningMessage), pos);
				ShowMapTileGuide();
			}
			// 出陣可能タイルだったら
			else if (ViewModel.MapTile.TilePower == 1)
			{
				Vector3 pos = new Vector3();
				// Only the dispatchable case anchors the hint to the dispatch button, 40 units
				// above it, and skips the map tile guide.
				pos = dispatchButton.transform.position;
				pos.y += 40.0f;
				pos.z -= 1.0f;
				TroopDispatchTutorialChanged(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionIndicator), pos);
			}
			// 出陣できないタイルだったら
			else
			{
				Vector3 pos = new Vector3();
				pos = this.transform.position;
				pos.x = pos.x > 0 ? -72.0f : 72.0f;
				pos.y = 137.0f;
				pos.z -= 2.0f;
				TroopDispatchTutorialChanged(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.PanelMessage), pos);
				ShowMapTileGuide();
			}
		}
	}
	
	/// <summary>
	/// Covers the panel being disabled without Close, clearing the hint and restoring the balloon
	/// once; it relies on MapController having been set by Initialize.
	/// </summary>
	void OnDisable()
	{
		// WindowClose命令以外の経路で閉じた場合
		if (!isClose)
		{
			isClose = true;
			
			HideTroopDispatchTutorial();
			MapController.ShowLocationBalloon();
		}
	}
	
	/// <summary>
	/// Both the clear event and the map guide check run only when a handler is attached.
	/// </summary>
	void HideTroopDispatchTutorial()
	{
		if (TroopDispatchTutorialChanged != null)
		{
			TroopDispatchTutorialChanged(null, Vector3.zero);
			ShowMapTileGuide();
		}
	}
	
	void ShowMapTileGuide()
	{
		MapController.CheckTroopDispatchTutorial();
	}
	
	/// <summary>
	/// Both bookmark checks read ViewModel, so they are valid only after Display has set it.
	/// </summary>
	bool HasPersonalBookmark()
	{
		return GameModel.Current.WorldMap.HasPersonalBookmark( ViewModel.TilePos );
	}
	
	bool HasAllianceBookmark()
	{
		return GameModel.Current.WorldMap.HasAllianceBookmark( ViewModel.TilePos );
	}
}
