/*
 * Shows a pop-up panel describing one war-map tile and turns taps on its buttons into map actions.
 * WarTileOutlineController calls Initialize, then Display for each tile. Display fills the title,
 * element icon, protection countdown and labels, and UpdateStatus rebuilds the button set
 * depending on whether the tile belongs to the player's alliance. Button handlers mostly close the
 * panel, then open dialogs, web views, the sortie window or bookmark requests, reading
 * ViewModel.TilePos and ViewModel.MapTile. Handlers that keep a confirmation dialog open call
 * LockDismiss first and UnLockDismiss in each closing callback, and GameModel.Current's war mode
 * switches texts, limits and request flags between ordinary war and strife.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Domain.Services;
using Solleren.TSS.GetParamsCreator;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.RPC.Strife;
using Solleren.TSS.Views;
using UnityEngine;

public class WarMapTileOutlineView : EventDrivenBehavior
{
    [SerializeField]
    protected CommonPanelBackground background;

    [SerializeField]
    protected SimpleSprite element;

    [SerializeField]
    protected SpriteText territoryName;

    [SerializeField]
    protected SpriteText allianceLabel;

    [SerializeField]
    protected SpriteText allianceName;

    [SerializeField]
    protected SpriteText ownerLabel;

    [SerializeField]
    protected SpriteText ownerName;

    [SerializeField]
    private SpriteText pointLabel;

    [SerializeField]
    private SpriteText pointText;

    [SerializeField]
    private GameObject pointGroup;

    [SerializeField]
    private SpriteText protectEndTime;

    [SerializeField]
    private UIButton bookmarkButton;

    [SerializeField]
    private UIButton bookmarkDeleteButton;

    [SerializeField]
    private UIButton dispatchInformationButton;

    [SerializeField]
    private UIButton allianceTileReportButton;

    [SerializeField]
    private UIButton dispatchButton;

    /// <summary>
    /// Prefab for the bookmark name dialog; getInputDialog instantiates it the first time it is
    /// needed.
    /// </summary>
    [SerializeField]
    private GameObject bookmarkNameInputDialogPrefab;

    /// <summary>
    /// Cached instance of that dialog, null until the first bookmark registration.
    /// </summary>
    private InputDialog bookmarkNameInputDialog;

    /// <summary>
    /// The same model as MapController.MapModel cast to WarMapModel, null if that model is another
    /// type; most tile queries in this view go through it.
    /// </summary>
    private WarMapModel mapModel;

    /// <summary>
    /// Protection end time of the shown tile, parsed once a second by UpdateProtectEndTime; empty
    /// when the tile has no protection date.
    /// </summary>
    private string protectEndTimeStrings = string.Empty;

    /// <summary>
    /// Tile currently shown; set by Display and read by the button handlers, so every handler acts
    /// on the tile last displayed.
    /// </summary>
    public MapTileDetailViewModel ViewModel { get; set; }

    public WarSortieController SortieController { get; set; }

    public WarMapController MapController { get; private set; }

    public WarTileOutlineController TileOutlineController { get; private set; }

    public UIBistateInteractivePanel Panel { get; set; }

    /// <summary>
    /// Must run before Display. It stores the controllers, wires the close button, fills the fixed
    /// labels and resolves Panel and mapModel, which Display and the handlers depend on.
    /// WarTileOutlineController calls it each time it shows a tile.
    /// </summary>
    public void Initialize(WarTileOutlineController tileOutlineController, WarMapController mapController, WarSortieController sortieController)
    {
        this.MapController = mapController;
        this.SortieController = sortieController;
        this.TileOutlineController = tileOutlineController;
        this.background.CloseButton.SetInputDelegate(new EZInputDelegate(this.OnCloseButton));

        var terms = TermDefinition.Instance;
        // The label reads as team in strife mode and alliance otherwise, decided when Initialize
        // runs.
        string allianceString = GameModel.Current.War.IsStrife ? terms.Team : terms.Alliance;
        this.allianceLabel.Text = "[#24162A]" + allianceString;
        this.ownerLabel.Text = "[#24162A]" + TermDefinition.Instance.Owner;
        this.pointLabel.Text = "[#24162A]" + TermDefinition.Instance.WarTilePointTitle;

        // Panel is looked up on this same GameObject; BringIn, Hide and the dismiss flags all act
        // on it.
        this.Panel = GetComponent<UIBistateInteractivePanel>();
        this.mapModel = this.MapController.MapModel as WarMapModel;
    }

    /// <summary>
    /// Shows the panel for model beside the point pos. ViewModel is assigned before anything reads
    /// it, because the title, icon, countdown and UpdateStatus all take the tile from it.
    /// </summary>
    public void Display(Vector3 pos, MapTileDetailViewModel model)
    {
        this.Panel.BringIn();
        this.ViewModel = model;
        // GetTileRankString must return at least two entries; the title joins the first two with a
        // space.
        List<string> title = this.MapController.MapModel.GetTileRankString(this.ViewModel.MapTile);
        this.background.Title = title[0] + " " + title[1];

        int elementType = MapTileViewModel.GetTileElement(this.ViewModel.MapTile);
        // -1 means the tile has no element, so the icon is hidden; any other value indexes
        // Constants.ElementIconUVs.
        if (elementType == -1)
        {
            this.element.Hide(true);
        }
        else
        {
            this.element.Hide(false);
            this.element.SetUVs(Constants.ElementIconUVs[elementType]);
        }

        // A protection date starts the countdown coroutine by name; without one the label is
        // hidden and cleared and the stored date emptied, so no earlier tile's date remains.
        if (ViewModel.MapTile.Detail != null && ViewModel.MapTile.Detail.ProtectEndDate != null)
        {
            Utility.SetActiveRecursively(protectEndTime.gameObject, true);
            this.protectEndTimeStrings = ViewModel.MapTile.Detail.ProtectEndDate;
            StartCoroutine("UpdateProtectEndTime");
        }
        else
        {
            Utility.SetActiveRecursively(protectEndTime.gameObject, false);
            protectEndTime.Text = string.Empty;
            protectEndTimeStrings = string.Empty;
        }

        // Only x is changed; see KeepAwayWindow.
        this.transform.localPosition = this.KeepAwayWindow(this.transform, pos);
        // Rebuilds names and buttons; the point group is then shown for every tile.
        this.UpdateStatus(model);

        Utility.SetActiveRecursively(this.pointGroup.gameObject, true);
    }

    /// <summary>
    /// Hides the panel; most handlers call this before opening another window.
    /// </summary>
    public void Close()
    {
        this.Panel.Hide();
    }

    /// <summary>
    /// Creates the bookmark name dialog on the first call and returns the same instance afterwards.
    /// It is parented to this panel's parent rather than to the panel, placed at z -20 and left
    /// inactive until its Display is called.
    /// </summary>
    private InputDialog getInputDialog()
    {
        if (this.bookmarkNameInputDialog == null)
        {
            var obj = Instantiate(this.bookmarkNameInputDialogPrefab) as GameObject;
            obj.transform.parent = this.transform.parent;
            obj.transform.localPosition = new Vector3(0, 0, -20f);
            this.bookmarkNameInputDialog = obj.GetComponent<InputDialog>();
            Utility.SetActiveRecursively(obj, false);
        }

        return this.bookmarkNameInputDialog;
    }

    /// <summary>
    /// Writes the point value that mapModel reports for tilePos.
    /// </summary>
    private void SetPointParams(Point tilePos)
    {
        this.pointText.Text = "[#FFFFFF]" + this.mapModel.GetTilePoint(tilePos).ToString();
    }

    /// <summary>
    /// Refreshes names and buttons for the current ViewModel.TilePos; model is only passed on to
    /// the chosen button setup. It runs from Display and after each completed village request, so
    /// the buttons follow the latest tile state.
    /// </summary>
    private void UpdateStatus(MapTileDetailViewModel model)
    {
        Point point = this.ViewModel.TilePos;
        this.territoryName.Text = "[#24162A]" + this.mapModel.GetTerritoryName(point);
        this.allianceName.Text = "[#FFFFFF]" + this.mapModel.GetTileAllianceName(point);
        this.ownerName.Text = "[#FFFFFF]" + this.mapModel.GetTileOwnerName(point);

        // Every button is hidden first so none left from a previously shown tile stays visible;
        // the setups below unhide only their own.
        HideButtons();
        // Own-alliance tiles get the dispatch information button in addition to bookmark, tile
        // report and dispatch; other tiles get only those three.
        if (this.mapModel.IsSelfAllianceTile(point))
        {
            this.SetSelfTileOutlineButton(model);
        }
        else
        {
            this.SetEnemyTileOutlineButton(model);
        }

        this.SetPointParams(point);
    }

    private void SetSelfTileOutlineButton(MapTileDetailViewModel model)
    {
        ShowBookmarkButton();
        ShowDispatchInformationButton();
        ShowAllianceTileReportButton();
        ShowDispatchButton();
    }

    private void SetEnemyTileOutlineButton(MapTileDetailViewModel model)
    {
        ShowBookmarkButton();
        ShowAllianceTileReportButton();
        ShowDispatchButton();
    }

    /// <summary>
    /// Exactly one of the two bookmark buttons is shown: register when the alliance has no bookmark
    /// at the tile, release when it has one. Each call sets the caption and the tap handler.
    /// </summary>
    private void ShowBookmarkButton()
    {
        if (GameModel.Current.War.MapModel.HasAllianceBookmark(this.ViewModel.TilePos) == false)
        {
            bookmarkButton.Text = TermDefinition.Instance.Bookmark.Trim();
            bookmarkButton.SetInputDelegate(new EZInputDelegate(OnBookmarkButton));
            bookmarkButton.Hide(false);
            bookmarkButton.controlIsEnabled = true;
        }
        else
        {
            bookmarkDeleteButton.Text = TermDefinition.Instance.BookmarkRelease.Trim();
            bookmarkDeleteButton.SetInputDelegate(new EZInputDelegate(OnBookmarkDeleteButton));
            bookmarkDeleteButton.Hide(false);
            bookmarkDeleteButton.controlIsEnabled = true;
        }
    }

    private void ShowDispatchInformationButton()
    {
        dispatchInformationButton.Text = TermDefinition.Instance.WarDispatchManagement.Trim();
        dispatchInformationButton.SetInputDelegate(new EZInputDelegate(OnDispatchInformationButton));
        dispatchInformationButton.Hide(false);
    }

    /// <summary>
    /// Strife and ordinary war only differ in the caption; the handler is the same for both.
    /// </summary>
    private void ShowAllianceTileReportButton()
    {
        if (GameModel.Current.War.IsStrife)
        {
            allianceTileReportButton.Text = TermDefinition.Instance.StrifeTileReport.Trim();
        }
        else
        {
            allianceTileReportButton.Text = TermDefinition.Instance.TileReport.Trim();
        }

        allianceTileReportButton.SetInputDelegate(new EZInputDelegate(OnAllianceTileReportButton));
        allianceTileReportButton.Hide(false);
    }

    private void ShowDispatchButton()
    {
        dispatchButton.Text = TermDefinition.Instance.Dispatch.Trim();
        dispatchButton.SetInputDelegate(new EZInputDelegate(OnDispatchButton));
        dispatchButton.Hide(false);
    }

    /// <summary>
    /// True only when the tile has detail, its relation is alliance or own village, and its simple
    /// village is a castle; a tile without detail gives false.
    /// </summary>
    public bool IsOwnAllianceCastle(MapTileData mapTileData)
    {
        if (mapTileData.Detail == null)
        {
            return false;
        }

        if (mapTileData.Detail.RelationType == (int)Territory.RelationType.Alliance ||
            mapTileData.Detail.RelationType == (int)Territory.RelationType.MyVillage)
        {
            if (mapTileData.Detail.SimpleVillage.VillageType == (int)VillageTypeElement.Castle)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Hides all five buttons and sets controlIsEnabled back to true on each, so the Show methods
    /// only need to unhide.
    /// </summary>
    private void HideButtons()
    {
        this.bookmarkButton.controlIsEnabled = true;
        this.bookmarkButton.Hide(true);
        this.bookmarkDeleteButton.controlIsEnabled = true;
        this.bookmarkDeleteButton.Hide(true);
        this.dispatchInformationButton.controlIsEnabled = true;
        this.dispatchInformationButton.Hide(true);
        this.allianceTileReportButton.controlIsEnabled = true;
        this.allianceTileReportButton.Hide(true);
        this.dispatchButton.controlIsEnabled = true;
        this.dispatchButton.Hide(true);
    }

    /// <summary>
    /// On tap, closes the panel and checks the bookmark limit, read from the strife settings in
    /// strife mode and from the war setting otherwise. At or above the limit a message is shown
    /// instead of the name dialog: with a limit of 10 and 10 existing bookmarks, isMax is true.
    /// </summary>
    private void OnBookmarkButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();

            int max = GameModel.Current.War.IsStrife ? GameModel.Current.Master.SmallMasters.Data.StrifeSettingMaster.AllianceBookmarkCountMax : GameModel.Current.Master.SmallMasters.Data.WarAllianceBookmarkCountMax;
            bool isMax = max <= this.mapModel.AllianceBookmarks.Count;

            if (isMax)
            {
                string message = GameModel.Current.War.IsStrife ? TermDefinition.Instance.BookmarkMaxMessage : TermDefinition.Instance.AllianceBookmarkMaxMessage;
                GameModel.Current.ShowOkDialog(message);
            }
            else
            {
                // The name field is prefilled by formatting BookmarkDefaultName with the tile's X
                // and Y; confirming calls OnBookmarkNameInput.
                getInputDialog().Display(
                    TermDefinition.Instance.InputBookmarkDialogText,
                    TermDefinition.Instance.Header_BookmarkRegister,
                    string.Format(TermDefinition.Instance.BookmarkDefaultName, ViewModel.TilePos.X, ViewModel.TilePos.Y),
                    TermDefinition.Instance.Confirm,
                    TermDefinition.Instance.Cancel,
                    this.OnBookmarkNameInput,
                    null);
            }
        }
    }

    /// <summary>
    /// Deletes the first bookmark whose map coordinates match the tile; if none matches, only the
    /// panel closes.
    /// </summary>
    private void OnBookmarkDeleteButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
            var bookmark = MapController.MapModel.GetAllBookmark()
                                           .Find(x => x.MapX == ViewModel.TilePos.X
                                           && x.MapY == ViewModel.TilePos.Y);

            if(bookmark != null)
            {
                MapController.DeleteBookmark(bookmark);
            }
        }
    }

    /// <summary>
    /// Closes the panel before running the action, so the dispatch window or notice appears without
    /// it.
    /// </summary>
    private void OnDispatchButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();

            var dispatchAction = GetDispatchAction();

            dispatchAction();
        }
    }

    /// <summary>
    /// In ordinary war, or in strife mode while a strife is running, the tap opens the dispatch
    /// window; in strife mode outside a running strife the choice goes to
    /// GetDispatchActionInStrife.
    /// </summary>
    private Action GetDispatchAction()
    {
        if (GameModel.Current.War.IsStrife && !GameModel.Current.Strife.IsUnderStrife())
        {
            return GetDispatchActionInStrife();
        }

        return ShowDispatchWindow;
    }

    /// <summary>
    /// Returns the dispatch window while a strife is running; otherwise the strife state picks a
    /// notice. Entry and preparation states give the preparation notice; InStrife, AfterStrife,
    /// RewardReceived and any other state give the finished notice.
    /// </summary>
    private Action GetDispatchActionInStrife()
    {
        if (GameModel.Current.Strife.IsUnderStrife())
        {
            return ShowDispatchWindow;
        }

        switch (GameModel.Current.Strife.StrifeState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
            case StrifeModel.StrifeStates.InEntry:
            case StrifeModel.StrifeStates.StrifePreparation:
            case StrifeModel.StrifeStates.StrifeBeforeTheStart:
                return ShowDeckInPreparationDialog;
            case StrifeModel.StrifeStates.InStrife:
            case StrifeModel.StrifeStates.AfterStrife:
            case StrifeModel.StrifeStates.RewardReceived:
            default:
                return ShowStrifeHasFinishedDialog;
        }
    }

    /// <summary>
    /// Small dialog with the strife finished text and a single close button.
    /// </summary>
    private void ShowStrifeHasFinishedDialog()
    {
        var dispatchMessage = TermDefinition.Instance.StrifeFinishedMessage;
                        GameModel.Current.ShowDialog(
                    dispatchMessage,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Close,
                        (f) =>
                        {
                            GameModel.Current.CloseDialog();
                        }),
                    null,
                    CommonDialogWindow.DialogSize.Small);
    }

    /// <summary>
    /// Middle-size dialog with the preparation notice and a single close button.
    /// </summary>
    private void ShowDeckInPreparationDialog()
    {
        var dispatchMessage = TermDefinition.Instance.NotOpenStrifeDeckWhenWarPreparationEnd;
                        GameModel.Current.ShowDialog(
                    dispatchMessage,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Close,
                        (f) =>
                        {
                            GameModel.Current.CloseDialog();
                        }),
                    null,
                    CommonDialogWindow.DialogSize.Middle);
    }

    /// <summary>
    /// Makes the village nearest the tile current before the sortie controller opens for that tile
    /// and its map data.
    /// </summary>
    private void ShowDispatchWindow()
    {
        short x = ViewModel.TilePos.X;
        short y = ViewModel.TilePos.Y;
        this.MapController.MapModel.Village.SetCurrentVillageToNearest(x, y);
        this.SortieController.Show(x, y, this.ViewModel.MapTile);
    }

    /// <summary>
    /// Opens the alliance tile report page with the tile coordinates and mode flags; unlike the
    /// other handlers it leaves the panel open.
    /// </summary>
    private void OnAllianceTileReportButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/alliance/report.php", GetTileParam(), null);
        }
    }

    /// <summary>
    /// Builds request parameters: x and y from the tile, plus war_flg and strife_flg, of which
    /// exactly one is "1" (strife_flg in strife mode, war_flg otherwise). For tile (12, 34) in
    /// ordinary war the result is x=12, y=34, war_flg=1, strife_flg=0.
    /// </summary>
    private Dictionary<string, string> GetTileParam()
    {
        var param = new Dictionary<string, string>();

        param.Add("x", this.ViewModel.TilePos.X.ToString());
        param.Add("y", this.ViewModel.TilePos.Y.ToString());
        if (GameModel.Current.War.IsStrife)
        {
            param.Add("war_flg", "0");
            param.Add("strife_flg", "1");
        }
        else
        {
            param.Add("war_flg", "1");
            param.Add("strife_flg", "0");
        }

        return param;
    }

    /// <summary>
    /// Closes the panel and any open web view, then opens the unit status page for the tile.
    /// </summary>
    private void OnDispatchInformationButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();

            GameModel.Current.WebViewController.Close();
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/manage/unit_status.php", GetTileParam(), null);
        }
    }

    /// <summary>
    /// Asks to turn the tile's territory into a village. GetBuildVillageNum over the territory
    /// queue gives index; the cost comes from master index-1 and the build time from master index,
    /// so index 2 reads the cost from id 1002 and the time from id 1003.
    /// </summary>
    private void OnTerritoryToVillageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var reserveQueue = this.MapController.MapModel.TerritoryQueue;
            int index = this.mapModel.GetBuildVillageNum(reserveQueue);

            // Dismissal is locked before the first dialog; each dialog callback below unlocks it
            // again.
            LockDismiss();

            var warTacticsMaster = this.GetWarVillageConstructionInfo(index-1);
            int needPoint = warTacticsMaster.Cost;
            int holdPoint = this.mapModel.TacticsPoint;
            // Points left after building: holding 50 with a cost of 30 leaves 20.
            int subPoint = holdPoint - needPoint;

            // Too few points shows an error with cost and holding and returns; no request is sent.
            if (holdPoint < needPoint)
            {
                var pointErrorTxt =
                    string.Format(
                        TermDefinition.Instance.WarTerritoryToVillageError,
                        needPoint,
                        holdPoint);

                GameModel.Current.ShowDialog(
                    pointErrorTxt,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Close,
                        (s) =>
                        {
                            GameModel.Current.CloseDialog();
                            this.UnLockDismiss();
                        }));
                return;
            }

            var nextWarTacticsMaster = this.GetWarVillageConstructionInfo(index);
            // A missing next master or a null TimeRequired gives 0 seconds, shown as 00:00:00;
            // 3600 would show 01:00:00.
            int time = nextWarTacticsMaster != null ? nextWarTacticsMaster.TimeRequired ?? 0 : 0;
            var timeString = TimeSpan.FromSeconds(time).ToString();

            var buildCostInfoTxt =
                string.Format(
                    TermDefinition.Instance.WarTerritoryToVillageConfirmation,
                    needPoint,
                    holdPoint,
                    subPoint,
                    timeString);

            GameModel.Current.ShowDialog(
                buildCostInfoTxt,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    (s) =>
                    {
                        // The dialog stays open until the request completes; the completion
                        // callback then refreshes the panel, closes the dialog and unlocks
                        // dismissal.
                        this.MapController.MapModel.TerritoryToVillage(
                            this.ViewModel.MapTile.Detail.SimpleVillage.VillageId)
                            .OnComplete(t =>
                                 {
                                     this.UpdateStatus(this.ViewModel);
                                     GameModel.Current.CloseDialog();
                                     this.UnLockDismiss();
                                 });
                    }),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    (s) =>
                    {
                        GameModel.Current.CloseDialog();
                        UnLockDismiss();
                    }));
        }
    }

    /// <summary>
    /// Shows the pending territory-to-village reservation for the tile. Without a queued entry it
    /// returns before locking, so nothing is left to unlock.
    /// </summary>
    private void OnCancelTerritoryToVillageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Point point = this.ViewModel.TilePos;
            var reserveQueue = this.MapController.MapModel.TerritoryQueue;
            QueueTerritory targetData = this.mapModel.GetTileQueueTerritoryToVillage(reserveQueue, point);

            if (targetData == null)
            {
                return;
            }

            this.LockDismiss();

            var x = this.ViewModel.TilePos.X;
            var y = this.ViewModel.TilePos.Y;
            // Only the hour, minute and second components are formatted; with 1 h 5 min 3 s left
            // the message gets 1, 5 and 3.
            var remainTime = DateTime.Parse(targetData.ReserveDate) - GameModel.Current.Now;

            var cancelMessage =
                string.Format(
                    TermDefinition.Instance.WarTerritoryToVillageMessage,
                    x,
                    y,
                    remainTime.Hours,
                    remainTime.Minutes,
                    remainTime.Seconds);

            // Only a commander gets the cancel confirmation and an accept button that sends
            // CancelQueue for the tile's village; others see the message with just a close button.
            if (this.mapModel.IsCommander())
            {
                cancelMessage = cancelMessage + "\n\n[#FF3C3C]" + TermDefinition.Instance.WarTerritoryToVillageCancelConfirmation;
                GameModel.Current.ShowDialog(
                    cancelMessage,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Accept,
                        (s) =>
                        {
                            this.MapController.MapModel.CancelQueue(
                                this.ViewModel.MapTile.Detail.SimpleVillage.VillageId)
                                .OnComplete(t =>
                                     {
                                         this.UpdateStatus(this.ViewModel);
                                         GameModel.Current.CloseDialog();
                                         this.UnLockDismiss();
                                     });
                        }),
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Decline,
                        (s) =>
                        {
                            GameModel.Current.CloseDialog();
                            UnLockDismiss();
                        }));
            }
            else
            {
                GameModel.Current.ShowDialog(
                    cancelMessage,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Close,
                        (s) =>
                        {
                            GameModel.Current.CloseDialog();
                            UnLockDismiss();
                        }));
            }
        }
    }

    /// <summary>
    /// Asks to turn the tile's village back into territory, showing the time from master id 1000 (0
    /// when TimeRequired is null). Accepting sends the request and, once it completes, refreshes,
    /// closes the dialog and unlocks dismissal.
    /// </summary>
    private void OnVillageToTerritoryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.LockDismiss();

            var time = GetWarVillageDestructionInfo().TimeRequired ?? 0;
            var timeString = TimeSpan.FromSeconds(time).ToString();

            var destructionMessage =
                string.Format(
                    TermDefinition.Instance.WarVillageToTerritoryConfirmation,
                    timeString);

            GameModel.Current.ShowDialog(
                destructionMessage,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    (s) =>
                    {
                        this.MapController.MapModel.VillageToTerritory(
                            this.ViewModel.MapTile.Detail.SimpleVillage.VillageId)
                            .OnComplete(t =>
                                 {
                                     this.UpdateStatus(this.ViewModel);
                                     GameModel.Current.CloseDialog();
                                     this.UnLockDismiss();
                                 });
                    }),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    (s) =>
                    {
                        GameModel.Current.CloseDialog();
                        UnLockDismiss();
                    }));
        }
    }

    /// <summary>
    /// Same flow as OnCancelTerritoryToVillageButton for a pending village-to-territory
    /// reservation, looked up with the tile data as well as its position.
    /// </summary>
    private void OnCancelVillageToTerritoryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Point point = this.ViewModel.TilePos;
            var reserveQueue = this.MapController.MapModel.TerritoryQueue;
            QueueTerritory targetData = this.mapModel.GetTileQueueVillageToTerritory(reserveQueue, point, this.ViewModel.MapTile);

            if (targetData == null)
            {
                return;
            }

            this.LockDismiss();

            var x = this.ViewModel.TilePos.X;
            var y = this.ViewModel.TilePos.Y;
            var remainTime = DateTime.Parse(targetData.ReserveDate) - GameModel.Current.Now;

            var cancelMessage =
                string.Format(
                    TermDefinition.Instance.WarVillageToTerritoryMessage,
                    x,
                    y,
                    remainTime.Hours,
                    remainTime.Minutes,
                    remainTime.Seconds);

            if (this.mapModel.IsCommander())
            {
                cancelMessage = cancelMessage + "\n\n[#FF3C3C]" + TermDefinition.Instance.WarVillageToTerritoryCancelConfirmation;
                GameModel.Current.ShowDialog(
                    cancelMessage,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Accept,
                        (s) =>
                        {
                            this.MapController.MapModel.CancelQueue(
                                this.ViewModel.MapTile.Detail.SimpleVillage.VillageId)
                                .OnComplete(t =>
                                     {
                                         this.UpdateStatus(this.ViewModel);
                                         GameModel.Current.CloseDialog();
                                         this.UnLockDismiss();
                                     });
                        }),
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Decline,
                        (s) =>
                        {
                            GameModel.Current.CloseDialog();
                            UnLockDismiss();
                        }));
            }
            else
            {
                GameModel.Current.ShowDialog(
                    cancelMessage,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Close,
                        (s) =>
                        {
                            GameModel.Current.CloseDialog();
                            UnLockDismiss();
                        }));
            }
        }
    }

    /// <summary>
    /// Finds the scene object named ControlRatioPanelController, shows its panel for this tile and
    /// then hides this one.
    /// </summary>
    private void OnControlRatioButton(ref POINTER_INFO ptr)
    {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var obj = GameObject.Find("ControlRatioPanelController");
            var controller = obj.GetComponent<WarMapControlRatioPanelController>();
            controller.Display(this.ViewModel);

            Close();
        }
    }

    public void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
        }
    }

    /// <summary>
    /// Sends the alliance bookmark with the entered name; on error nothing more happens, on success
    /// a confirmation dialog is shown.
    /// </summary>
    private void OnBookmarkNameInput(string name)
    {
        this.mapModel.SetAllianceBookmark(this.ViewModel.TilePos, name)
            .OnComplete(t =>
            {
                if (t.Error != null)
                {
                    return;
                }

                GameModel.Current.ShowOkDialog(TermDefinition.Instance.SetBookmarkSuccess);
            });
    }

    /// <summary>
    /// Stops outside and peer clicks from dismissing the panel while a dialog is pending;
    /// UnLockDismiss restores both flags.
    /// </summary>
    private void LockDismiss()
    {
        this.Panel.dismissOnOutsideClick = false;
        this.Panel.dismissOnPeerClick = false;
    }

    private void UnLockDismiss()
    {
        this.Panel.dismissOnOutsideClick = true;
        this.Panel.dismissOnPeerClick = true;
    }

    /// <summary>
    /// Construction masters are looked up as 1001 + index through the war model; index 0 gives id
    /// 1001.
    /// </summary>
    private WarTacticsMaster GetWarVillageConstructionInfo(int index)
    {
        return GameModel.Current.War.GetWarTacticsMaster(1001 + index);
    }

    /// <summary>
    /// Destruction uses the fixed id 1000 from the master data.
    /// </summary>
    private WarTacticsMaster GetWarVillageDestructionInfo()
    {
        return GameModel.Current.Master.GetWarTacticsMaster(1000);
    }

    /// <summary>
    /// Keeps the panel's current y and z and sets x to -130 when pos.x is above 0.5, otherwise 130;
    /// pos.x 0.7 gives x = -130.
    /// </summary>
    public Vector3 KeepAwayWindow(Transform transform, Vector3 pos)
    {
        float xOffset;
        xOffset = pos.x > 0.5 ? -130 : 130;

        return new Vector3(xOffset, transform.localPosition.y, transform.localPosition.z);
    }

    /// <summary>
    /// Once a second, recomputes the remaining protection time and writes it to the label; when it
    /// goes negative the label is cleared and hidden and the coroutine ends.
    /// </summary>
    private IEnumerator UpdateProtectEndTime()
    {
        while (true)
        {
            TimeSpan ts = this.GetRemainingTimeSpan(this.protectEndTimeStrings);
            if (ts.Ticks < 0)
            {
                this.protectEndTime.Text = string.Empty;
                Utility.SetActiveRecursively(protectEndTime.gameObject, false);
                yield break;
            }

            this.protectEndTime.Text = GetRemainingProtectTime(ts);
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Inserts the formatted span into the RemainingProtectTime text behind a prefix.
    /// </summary>
    private string GetRemainingProtectTime(TimeSpan ts)
    {
        return "[#FF3C3C]" + string.Format(TermDefinition.Instance.RemainingProtectTime, Constants.GetTimeSpanString(ts));
    }

    /// <summary>
    /// Parses the stored end time and subtracts the game's current time; a past date gives a
    /// negative span.
    /// </summary>
    private TimeSpan GetRemainingTimeSpan(string protectEndTime)
    {
        return DateTime.Parse(protectEndTime) - GameModel.Current.Now;
    }
}
