/*
 * Fills and drives the detail panel for one world-map tile. Begin binds labels and input
 * delegates. SetMapController supplies the map controller, and Display then waits for the map tile
 * masters and lets DisplayInternal rebuild the view for the given tile: city background, resource
 * sprites, title, owner and alliance buttons, guardian monster, and finally the action buttons
 * with their enabled state. Begin and SetMapController must both run before Display, because
 * DisplayInternal passes tileDetailController and mapController on to queueTerritoryView. Button
 * handlers read the selected tile from tileDetailController.ViewModel rather than from Display's
 * arguments, and they act only on pointer RELEASE. Confirmation and message dialogs go through
 * PopUp helpers that share the isPopUp flag, so none of them opens a second dialog while one of
 * theirs is still up.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Map;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Views;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Models.WebViewRequest;
using Solleren.TSS.Models.Tasks;
using Solleren.IteratorTasks;
using Solleren.Extensions;

/// <summary>
/// マップ詳細View.
/// </summary>
public class MapTileDetailView : MonoBehaviour
{
    /// <summary>
    /// Upper bound on PanelId for drawn resource panels. Ids are 1-based, so panel 14 is placed at
    /// panelPositionList[13], and any higher id is skipped.
    /// </summary>
    private const int NormalPanelNum = 14;
    /// <summary>
    /// Resources folder prefix. ShowResouce appends the animation frame count, or "0" when no
    /// animation entry exists, to pick the sprite prefab.
    /// </summary>
    private const string facilityPrefabPath = "Facility/Prefabs/";

    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private GameObject guardianCharacter;
    [SerializeField]
    private SimpleSprite elementSprite;
    [SerializeField]
    private SimpleSprite weakElementSprite;
    [SerializeField]
    private SpriteText weakLabel;
    [SerializeField]
    private MapTileInformationView informationView;
    [SerializeField]
    private QueueTerritoryView queueTerritoryView;
    [SerializeField]
    private CityBackGround cityBackGround;

    ///<summary>「部隊出撃」に割り当てられたUIButton.</summary>
    [SerializeField]
    private MapTileDetailButton dispatchButton;

    ///<summary>「レベル上げる」に割り当てられたUIButton.</summary>
    [SerializeField]
    private MapTileDetailButton levelUpButton;

    ///<summary>「砦取り壊し」に割り当てられたUIButton.</summary>
    [SerializeField]
    private MapTileDetailButton destructionButton;

    ///<summary>「砦を村にする」に割り当てられたUIButton.</summary>
    [SerializeField]
    private MapTileDetailButton territoryToVillageButton;

    ///<summary>「村を砦にする」に割り当てられたUIButton.</summary>
    [SerializeField]
    private MapTileDetailButton villageToTerritoryButton;

    ///<summary>「この村を支配」に割り当てられたUIButton.</summary>
    [SerializeField]
    private MapTileDetailButton controllVillageButton;

    ///<summary>「拠点占領管理」に割り当てられたUIButton.</summary>
    [SerializeField]
    private UIButton baseCaptureButton;

    ///<summary>「拠点管理」に割り当てられたUIButton.</summary>
    [SerializeField]
    private UIButton manageTerritoryButton;

    ///<summary>「閉じる」に割り当てられたUIButton.</summary>
    [SerializeField]
    private UIButton closeButton;

    /// <summary>
    /// Fixed label next to ownerButton. Begin sets its text, and ShowOwerInformationButton fills
    /// the button with the owner's name.
    /// </summary>
    [SerializeField]
    private SpriteText ownerLabel;

    [SerializeField]
    private UIButton ownerButton;

    /// <summary>
    /// Fixed label next to allianceButton, which shows the tile's alliance name.
    /// </summary>
    [SerializeField]
    private SpriteText allianceLabel;

    [SerializeField]
    private UIButton allianceButton;

    /// <summary>
    /// Prefab instantiated once per level-up confirmation to show current and next production
    /// inside the dialog.
    /// </summary>
    [SerializeField]
    private Transform levelupConfirmPrefab;

    /// <summary>
    /// Master row of the tile from the latest DisplayInternal run, or null when no row matched.
    /// OnTouchTerritoryLevelUp reads it for production figures, so it describes the last displayed
    /// tile.
    /// </summary>
    private MapTileMaster masterData;
    /// <summary>
    /// Set only through SetMapController, and used by DisplayInternal, the queue lookups, the
    /// dialogs' accept actions and the tutorial check.
    /// </summary>
    private WorldMapController mapController;
    /// <summary>
    /// Found by name in Begin; OnTouchDispatch uses it to open the sortie screen for the selected
    /// tile.
    /// </summary>
    private SortieController sortieController;
    /// <summary>
    /// Found by name in Begin. Its ViewModel holds the selected tile and position that every touch
    /// handler acts on.
    /// </summary>
    private TileOutlineAndDetailController tileDetailController;
    /// <summary>
    /// Built lazily by CreateEnableButtonList in a fixed order. CheckButtonsDisable does nothing
    /// while it is still null.
    /// </summary>
    private List<MapTileDetailButton> mapDetailButtons;
    /// <summary>
    /// Set when a PopUp helper opens a dialog and cleared only by that dialog's button wrappers.
    /// While it is true, further PopUp calls are silently ignored.
    /// </summary>
    private bool isPopUp;

    /// <summary>
    /// 施設リソース.
    /// </summary>
    private List<GameObject > facilityResourceList = new List<GameObject >();

    /// <summary>
    /// ボタンを表示するかを通知し、Tutorialクラスを委譲する。
    /// </summary>
    public event Action<Tutorial, Vector3> TroopDispatchTutorialChanged;

	/// <summary>
	/// Finds the two controllers by GameObject name, since this view is a prefab and cannot hold
	/// scene references. If either object is absent, Find returns null and the GetComponent call
	/// throws.
	/// </summary>
	public void Begin()
	{
		// プレハブなので、tileDetailControllerは自力で参照する。
		tileDetailController = GameObject.Find("TileOutlineAndDetailController").GetComponent<TileOutlineAndDetailController>();
		sortieController = GameObject.Find("SortieController").GetComponent<SortieController>();

        // The manage button shows the StandbyTroopsInTile term. DisplayInternal decides whether it
        // is visible.
        manageTerritoryButton.SetInputDelegate(OnManageTerritoyButton);
        manageTerritoryButton.Text = TermDefinition.Instance.StandbyTroopsInTile;
        
        // The panel background's own close button and closeButton share one handler, so both paths
        // run the full Close sequence.
        background.CloseButton.SetInputDelegate(OnCloseButton);
        closeButton.SetInputDelegate(OnCloseButton);
        closeButton.Text = TermDefinition.Instance.Close;

        ownerLabel.Text = "[#24162A]" + TermDefinition.Instance.Owner;
        allianceLabel.Text = "[#24162A]" + TermDefinition.Instance.Alliance;
        weakLabel.Text = TermDefinition.Instance.WeakElementLabel;

        ownerButton.SetInputDelegate(OnOwnerButton);
        allianceButton.SetInputDelegate(OnAllianceButton);
        
        // The six MapTileDetailButton hosts get their text and handlers here once.
        // baseCaptureButton is bound later in SetManagementButtonOfBaseCapture, because its label
        // and handler depend on registration state.
        SetButton(dispatchButton.gameObject, TermDefinition.Instance.Dispatch, OnTouchDispatch);
        SetButton(destructionButton.gameObject, TermDefinition.Instance.Destruction, OnTouchRemoveTerritory);
        SetButton(levelUpButton.gameObject, TermDefinition.Instance.LevelUp, OnTouchTerritoryLevelUp);
        SetButton(territoryToVillageButton.gameObject, TermDefinition.Instance.TerritoryToVillage, OnTouchTerritoryToVillage);
        SetButton(villageToTerritoryButton.gameObject, TermDefinition.Instance.VillageToTerritory, OnTouchVillageToTerritory);
        SetButton(controllVillageButton.gameObject, TermDefinition.Instance.ThisVillageControl, OnTouchControl);
    }

    /// <summary>
    /// Must be called before Display. The same controller is handed to informationView so both
    /// views work on one map model.
    /// </summary>
    public void SetMapController(WorldMapController mapController)
    {
        this.mapController = mapController;
        informationView.SetMapController(mapController);
    }

    /// <summary>
    /// 最終データ表示.
    /// </summary>
    /// <param name="mapTiles">MapTiles.</param>
    /// <param name="pos">Position.</param>
    /// <param name="tile">Tile.</param>
    /// <param name="isRegistered">Is Base Capture Registered.</param>
    public void Display(Cache<List<MapTileMaster>> mapTiles, Solleren.TSS.Models.Point pos, MapTileData tile, bool isRegistered)
    {
        // Rendering is deferred to the completion callback of AwaitMapTiles. The lambda captures
        // the arguments as given, so the tile shown is the one passed at call time.
        GameModel.Current.Master.AwaitMapTiles().OnComplete(_ => {
            this.DisplayInternal (mapTiles, pos, tile, isRegistered);
        });
    }
    private void DisplayInternal(Cache<List<MapTileMaster>> mapTiles, Solleren.TSS.Models.Point pos, MapTileData tile, bool isRegistered)
    {

        // Rebinds the queue view on every display so it uses the current controllers.
        queueTerritoryView.Begin(this, mapController, tileDetailController);

        // Stays null unless the master row or the village supplies an enemy card. A value on the
        // village overrides the master's.
        int? monsterCardNo = null;

        // Removes the resource sprites that ShowResouce created for the previously displayed tile
        // before new ones are added.
        foreach (var obj in facilityResourceList)
        {
            Destroy(obj);
        }

        cityBackGround.Clear();

        // Empty tiles keep layout 0. Occupied tiles switch to their village's BackgroundId, which
        // selects the panel position layout.
        int backgroundId = 0;

        // With no Detail the master row is matched by OutlineID against MapTileInfoId; otherwise
        // it is matched by the village's PanelPatternId. When Find returns null, background and
        // resource drawing are skipped.
        if (tile.Detail == null)
        {
            //空き地タイル
            masterData = mapTiles.Data.Find(x => x.MapTileInfoId == tile.OutlineID);

            // Hidden on empty tiles. On occupied tiles it is shown only when the village owner's
            // UserId equals the current user's.
            manageTerritoryButton.Hide(true);
        }
        else
        {
            masterData = mapTiles.Data.Find(x => x.PanelPatternId == tile.Detail.PanelPatternId);

            manageTerritoryButton.Hide(tile.Detail.SimpleVillage.User.UserId != GameModel.Current.User.SimpleUser.UserId);
            // Resets the destruction button to its default spot. DisplayButton may later move it
            // to y -54 for alliance territories.
            destructionButton.Button.transform.localPosition = new Vector3(0, 0, -0.1f);

            SimpleVillage village = tile.Detail.SimpleVillage as SimpleVillage;
            backgroundId = village.BackgroundId;
        }

        // Everything in this block depends on a matched master row, including the guardian card
        // number.
        if (masterData != null)
        {
            //タイルデータを背景に描画
            cityBackGround.SetCityPanel(tile);

            // The list is indexed by PanelId - 1. For example, PanelId 3 is placed at
            // panelPositionList[2].
            var panelPositionList = CityViewModel.GetPanelPositionList(backgroundId);

            //資源アイコン表示
            foreach (var panel in masterData.MaterialPanel)
            {
                //資源パネル情報
                if (panel.PanelId <= NormalPanelNum)
                {
                    //移動しないパターン
                    ShowResouce(panel.FacilityId, panelPositionList[panel.PanelId - 1]);
                }
            }

            // The tile master's enemy card is the default guardian.
            if (masterData.EnemyCardNumber != null)
            {
                monsterCardNo = masterData.EnemyCardNumber;
            }
            
            // Only occupied tiles have a village whose own enemy card can replace the default.
            if (tile.Detail != null )
            {
                if (tile.Detail.SimpleVillage.EnemyCardNumber != null)
                {
                    monsterCardNo = tile.Detail.SimpleVillage.EnemyCardNumber;
                }
            }
        }

        //タイトルの表示
        if (tile.Detail == null)
        {
            // Empty tiles get a fixed title without coordinates.
            background.Title = TermDefinition.Instance.EmptyTileName + ":" + TermDefinition.Instance.EmptyTile;
        }
        else
        {
            // VillageType 3 uses the TerritoryName prefix; every other type uses VillageName.
            if (tile.Detail.SimpleVillage.VillageType == 3)
            {
                background.Title = TermDefinition.Instance.TerritoryName + ":" + tile.Detail.SimpleVillage.VillageName;
            }
            else
            {
                background.Title = TermDefinition.Instance.VillageName + ":" + tile.Detail.SimpleVillage.VillageName;
            }

            // Coordinates are appended only for occupied tiles. For example, X 12 and Y 34 add
            // "(12,34)".
            background.Title += "(" + pos.X + "," + pos.Y + ")";
        }
        
        // The remaining steps run whether or not a master row was found. Buttons are updated last,
        // after the information view.
        ShowOwerInformationButton(tile);

        ShowGuardianCharacter(pos, monsterCardNo);

        informationView.Display(mapTiles, pos, tile);

        UpdateEnableStatusOfButton(tile, isRegistered);
    }

    /// <summary>
    /// villageType is null for empty tiles, and DisplayButton then hides the destruction button.
    /// The queue lookup below uses the controller's selected tile, not the tile argument.
    /// </summary>
    private void UpdateEnableStatusOfButton(MapTileData tile, bool isRegistered)
    {
        VillageType? villageType = (tile.Detail != null) ? (VillageType?)tile.Detail.SimpleVillage.VillageType : null;
        DisplayButton(tileDetailController.GetMapDetailViewState(), villageType);

        //ボタンの表示
        SetManagementButtonOfBaseCapture(tile, isRegistered);

        if (tile.Detail != null)
        {
            //拠点のキューを取得する
            QueueTerritory queue = mapController.MapModel.TerritoryQueue.GetByVillageID(
                tileDetailController.ViewModel.MapTile.Detail.SimpleVillage.VillageId);

            //ボタンの押下を非表示にする
            CheckButtonsDisable(queue);
        }
    }

    /// <summary>
    /// Hides every button that CreateEnableButtonList rejects for the state and lets each accepted
    /// button display itself for that state. The destruction button then gets extra handling.
    /// </summary>
    public void DisplayButton(MapDetailViewState state, VillageType? villageType)
    {
        var enableButtonList = CreateEnableButtonList(state);

        int i = 0;
        foreach (var enableButton in enableButtonList)
        {
            // Each accepted button decides its own appearance for the given state.
            enableButton.Display(state);
            i++;
        }


        // Empty tiles never show the destruction button, whatever the state allowed.
        if(villageType == null)
        {
            destructionButton.Button.Hide(true);
            return;
        }
        // In the AllianceTerritory state the destruction button is moved down and shown only for
        // CODE_VILLAGE_ATTRIBUTE_TERRITORY villages when the user holds
        // HasRemoveTerritoryAuthorization. In other states it keeps the result of CheckDisplay.
        if (state == MapDetailViewState.AllianceTerritory)
        {
            if (villageType == VillageType.CODE_VILLAGE_ATTRIBUTE_TERRITORY &&
                villageType !=null && GameModel.Current.User.HasRemoveTerritoryAuthorization)
            {
                destructionButton.Button.transform.localPosition = new Vector3(0, -54, -0.1f);
                destructionButton.Button.Hide(false);
            }
        }
    }

    /// <summary>
    /// マップの状態から有効なボタンを生成する
    /// </summary>
    public List<MapTileDetailButton> CreateEnableButtonList(MapDetailViewState state)
    {
        // The list is created once. Its order (dispatch, level up, destruction, territory to
        // village, village to territory, control) is also the order that CheckButtonsDisable
        // walks.
        if (mapDetailButtons == null)
        {
            mapDetailButtons = new List<MapTileDetailButton>()
            { 
                dispatchButton,
                levelUpButton, 
                destructionButton,
                territoryToVillageButton, 
                villageToTerritoryButton, 
                controllVillageButton 
            };
        }

        List<MapTileDetailButton> enableButtonList = new List<MapTileDetailButton>();
        foreach (var mapDetailButton in mapDetailButtons)
        {
            // Rejected buttons are hidden here. Accepted ones are only collected, and the caller
            // decides how they look.
            bool isEnable = mapDetailButton.CheckDisplay(state);
            if (isEnable)
            {
                enableButtonList.Add(mapDetailButton);
            }
            else
            {
                mapDetailButton.Button.Hide(true);
            }
        }

        return enableButtonList;
    }

    /// <summary>
    /// ボタンの押下制限の確認
    /// </summary>
    /// <param name="queue">キュー</param>
    public void CheckButtonsDisable(QueueTerritory queue)
    {
        // Returns early until CreateEnableButtonList has built the list, so calling this before
        // the first DisplayButton has no effect.
        if (mapDetailButtons == null)
        {
            return;
        }

        // When a queued territory operation belongs to the selected village, only buttons marked
        // IsEnableAlways stay pressable. With no matching queue, all six buttons are re-enabled,
        // which undoes any earlier disabling.
        if (queue != null && tileDetailController.ViewModel.MapTile.Detail != null && 
            tileDetailController.ViewModel.MapTile.Detail.SimpleVillage.VillageId == queue.VillageId)
        {
            foreach (var mapDetailButton in mapDetailButtons)
            {
                if (mapDetailButton.IsEnableAlways)
                {
                    //有効なところは、有効だったらそのまま
                    mapDetailButton.Button.controlIsEnabled = true;
                }
                else
                {
                    mapDetailButton.Button.controlIsEnabled = false;
                }
            }
        }
        else
        {
            //有効なところは、有効にして、処理しなくていい
            foreach (var mapDetailButton in mapDetailButtons)
            {
                mapDetailButton.Button.controlIsEnabled = true;
            }
        }

        //施設の取り壊し中の村では
        //村を砦にするボタンを無効化する
        if (GameModel.Current.City.FacilityQueue.CheckDestroyingByVillageId(
            tileDetailController.ViewModel.MapTile.Detail.SimpleVillage.VillageId))
        {
            villageToTerritoryButton.Button.controlIsEnabled = false;
        }
    }

    /// <summary>
    /// Buttons without a UIButton child are left untouched, so no text or delegate is set for them.
    /// </summary>
    private void SetButton(GameObject button, string buttonText, EZInputDelegate del)
    {
        var uiButton = button.GetComponentInChildren<UIButton>();
        if (uiButton != null)
        {
            uiButton.Text = buttonText;
            uiButton.SetInputDelegate(del);
        }
    }

    /// <summary>
    /// Shared confirm flow for village actions. The village id is read when the button is released,
    /// and it is passed to accept only if the user confirms, after which the dialog is closed.
    /// Decline just closes the dialog. No dialog opens while isPopUp is set.
    /// </summary>
    private void OnTouchButton(ref POINTER_INFO ptr, string message, Action<int> accept)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            int villageId = tileDetailController.ViewModel.MapTile.Detail.SimpleVillage.VillageId;
            PopUpDialog(message,
                (f) =>
                {
                    accept(villageId);
                    GameModel.Current.CloseDialog();
                }, OnTouchDecline);
        }
    }

    /// <summary>
    /// Counts owned villages first, then checks money. Only when money suffices does it wait for
    /// the small masters and facility masters before checking the village limit against the fame
    /// table.
    /// </summary>
    private void OnTouchTerritoryToVillage(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            // Counts villages of type 2 plus own queued entries with operation kind 206, so
            // pending conversions already count toward the limit.
            int count = CountUpVillage();

            // 砦を村にするのに必要な資源が
            // 十分にあるかどうかをチェックして
            if (!CheckTerritoryToVillageUsingResource())
            {
                return;
            }

            //データ更新
            POINTER_INFO tmp = ptr;
            // ptr is a ref parameter, which a lambda cannot capture, so the copy in tmp is passed
            // on instead.
            GameModel.Current.Master.AwaitSmallMasters().OnComplete(_0 => {
                GameModel.Current.Master.AwaitFacilities().OnComplete(_1 => {
                    List<int> buildTable = GameModel.Current.Master.RequireFameForVillageMaster;

                    CheckVillageLimit(tmp, count, buildTable);
                });
            });
        }
    }

    /// <summary>
    /// count indexes buildTable, the fame needed for each further village. For example, count 2
    /// with a 5-entry table requires Fame.Total strictly above buildTable[2]. A count of 5 or more
    /// shows the village-limit message instead.
    /// </summary>
    private void CheckVillageLimit(POINTER_INFO ptr, int count, List<int> buildTable)
    {
        //現在持っている村の数（BuildTableのindexで用いられる）が、現在保持できる村数を越えていないか
        if (count < buildTable.Count)
        {
            //累計名声が次の村に必要な名声を越えているか
            if (GameModel.Current.City.ResourceStatus.Fame.Total > buildTable[count])
            {
                // Build cost and time come from facility 201 at level 1, the same entry that
                // CheckTerritoryToVillageUsingResource checks.
                var facilityLevelMaster = GameModel.Current.Master.GetFacilityMaster(201).GetFacilityLevelMaster(1);

                ResourceSet resourceSet = facilityLevelMaster.BuildCost;

                //いま持っている資源を表示する為に資源情報を取得する
                ResourceStatus mainResource = GameModel.Current.City.ResourceStatus;
                MapTileData tile = tileDetailController.ViewModel.MapTile;
                SimpleVillage village = tile.Detail.SimpleVillage as SimpleVillage;

                //砦撤去にて戻ってくる計算
                int village_index = 0;
                var territoryQueue = GameModel.Current.Master.GetTerritoryLevelMasters();
                for (int i = (int)village.VillageLevel - 1; i > 0; i--)
                {
                    var masterFameRequired = territoryQueue.ElementAtOrDefault(i);
                    village_index += masterFameRequired.FameRequired;
                }

                //フォーマットを作る
                string str = TermDefinition.Instance.TerritoryToVillageConfirmation + "\n";

                //ゴールドの計算
                str +=  TermDefinition.Instance.Gold + "\t" +
                        mainResource.GetCurrentMoney(GameModel.Current.Now) + " " +
                        TermDefinition.Instance.RightArrow + " " +
                        (mainResource.GetCurrentMoney(GameModel.Current.Now) - resourceSet.Money) + "\n";

                //名声の計算
                str += string.Format(TermDefinition.Instance.ReturnFame + "\t{0:d} " + TermDefinition.Instance.RightArrow + " {1:d} \n",
                    (int)mainResource.Fame.Current, (int)(mainResource.Fame.Current + village_index));

                //必要時間
                str += TermDefinition.Instance.RequiredTime + "\t" + Constants.GetTimeSpanString(new TimeSpan(0, 0, facilityLevelMaster.TimeRequired)) + "\n";

                //文言
                str += "\n" + TermDefinition.Instance.ReturnFameMessage;

                // The copied ptr still carries a RELEASE event, because the caller already checked
                // it. OnTouchButton therefore always opens the confirmation here.
                OnTouchButton(ref ptr, str, (villageId) => { mapController.MapModel.TerritoryToVillage(villageId); });
            }
            else
            {
                // Total fame is shown, matching the value compared against the table above.
                int fameTotal = (int)GameModel.Current.City.ResourceStatus.Fame.Total;
                PopUpMessageDialog(TermDefinition.Instance.LackOfFame + "\n" +
                            string.Format(TermDefinition.Instance.RequiredFame,
                            buildTable[count] + TermDefinition.Instance.isNessary) + "\n" +
                                   TermDefinition.Instance.TotalFame + ":" + fameTotal);
            }
        }
        else
        {
            PopUpMessageDialog(TermDefinition.Instance.VillageLimit);
        }
    }

    /// <summary>
    /// Static because it reads only GameModel state.
    /// </summary>
    private static int CountUpVillage()
    {
        int count = 0;
        foreach (Village village in GameModel.Current.WorldMap.Village.Villages.GetList<Village >())
        {
            if (village.VillageType == 2)
            {
                ++count;
            }
        }

        // キューの中で、村遷移に伴って増えるのも数えておく
        foreach (var queue in GameModel.Current.WorldMap.TerritoryQueue.GetOwnTerritoryToVillageQueue())
        {
            if (queue.OperationKindId == 206)
            { ++count; }
        }

        return count;
    }

    /// <summary>
    /// Only Money in the build cost is compared. On shortage it shows the needed and held amounts
    /// and returns false, which stops the conversion flow.
    /// </summary>
    private bool CheckTerritoryToVillageUsingResource()
    {
        var facilityLevelMaster = GameModel.Current.Master.GetFacilityMaster(201).GetFacilityLevelMaster(1);
        ResourceSet needResource = facilityLevelMaster.BuildCost;
        ResourceSet mainResource = GameModel.Current.City.ResourceStatus.CurrentResource;

        //所持金の確認
        if (mainResource.Money < needResource.Money)
        {
            PopUpMessageDialog(string.Format(TermDefinition.Instance.LackOfResourceMessage, needResource.Money, mainResource.Money));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Before opening the sortie screen, the current village is set to the one nearest the tile.
    /// The sortie screen then opens for the selected tile, and this panel closes.
    /// </summary>
    public void OnTouchDispatch(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            Solleren.TSS.Models.Point point = tileDetailController.ViewModel.TilePos;
            MapTileData tile = tileDetailController.ViewModel.MapTile;

            // ソートを行い、最寄をセットする
            mapController.MapModel.Village.SetCurrentVillageToNearest((int)point.X, (int)point.Y);

            sortieController.Show((int)point.X, (int)point.Y, tile);
            Close();
        }
    }

    /// <summary>
    /// Any build item queued in the selected village blocks the conversion with a warning;
    /// otherwise the usual confirm dialog runs.
    /// </summary>
    private void OnTouchVillageToTerritory(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            // 施設キューに造る施設があったら施設撤去できない
            int villageId = tileDetailController.ViewModel.MapTile.Detail.SimpleVillage.VillageId;
            List<QueueFacility> facilityQueue = GameModel.Current.City.FacilityQueue.GetBuildItem(villageId);
            if (facilityQueue.Count > 0)
            {
                //　施設キューに施設が存在した場合の警告
                PopUpMessageDialog(TermDefinition.Instance.VillageHasFacilityQueue);
                return;
            }

            OnTouchButton(ref ptr, TermDefinition.Instance.VillageToTerritoryConfirmation, (x) => { mapController.MapModel.VillageToTerritory(x); });
        }
    }

    /// <summary>
    /// OnTouchTerritoryLevelUp
    /// </summary>
    /// <param name="ptr">POINTER_INFO</param>
    private void OnTouchTerritoryLevelUp(ref POINTER_INFO ptr)
    {
        // Validates in order: missing tile master, then missing next level master (level limit),
        // then fame shortage. Only then does it build the confirmation with production comparison
        // items.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            MapTileData tile = tileDetailController.ViewModel.MapTile;
            int villageId = (int)tile.Detail.SimpleVillage.VillageId;
            SimpleVillage village = tile.Detail.SimpleVillage as SimpleVillage;

            // 城砦レベルを1上げた村のレベルを作る
            int levelUpVillageLevel = (int)village.VillageLevel + 1;
            ResourceStatus mainResource = GameModel.Current.City.ResourceStatus;

            // This local deliberately shares the field's name, so the field is reached below
            // through this.masterData.
            MasterData masterData = GameModel.Current.Master;
            // Looked up by OutlineID only as a guard. When it is null the action ends with a debug
            // log and no dialog.
            MapTileMaster mapTileMaster = masterData.GetMaptileMaster(tile.OutlineID);

            if (mapTileMaster == null)
            {
                Debug.Log(village.VillageLevel + "," + TermDefinition.Instance.CurrentLevel);
                return;
            }
            
            var nextLevelMst = masterData.GetTerritoryLevelMaster(levelUpVillageLevel);
            if (nextLevelMst == null)
            {
                PopUpMessageDialog(TermDefinition.Instance.LevelLimit);
                return;
            }

            // Compares against current fame, not the total fame used by the village limit check.
            if (nextLevelMst.FameRequired > mainResource.Fame.Current)
            {
                int fameCurrent = (int)GameModel.Current.City.ResourceStatus.Fame.Current;
                PopUpMessageDialog(TermDefinition.Instance.LackOfFame + "\r\n" +
                            string.Format(TermDefinition.Instance.RequiredFame,
                            nextLevelMst.FameRequired + TermDefinition.Instance.isNessary) + "\r\n" +
                                   TermDefinition.Instance.CurrentFame + ":" + fameCurrent);
                return;
            }

            string message = TermDefinition.Instance.LevelUpConfirmation + "\n";

            List<IUIListObject> listObject = new List<IUIListObject>();

            var currentTerritoryMaster = masterData.GetTerritoryLevelMaster((int)village.VillageLevel);
            // Production uses the tile master from the last display combined with each level's
            // BonusMaterial, giving before and after figures.
            var currentTileProduct = GameModel.Current.WorldMap.GetTileProductResource(this.masterData, currentTerritoryMaster.BonusMaterial);

            var nextTileProduct = GameModel.Current.WorldMap.GetTileProductResource(this.masterData, nextLevelMst.BonusMaterial);

            // A fresh item is instantiated at the origin for each confirmation and handed to the
            // dialog as its only list entry.
            var listItem = (UnityEngine.Object.Instantiate(levelupConfirmPrefab, Vector3.zero, Quaternion.identity) as Transform).GetComponent<LevelupConfirmView>();

            listItem.Initialize(
                            (int)currentTileProduct.Money,
                            (int)currentTileProduct.Mana,
                            (int)currentTileProduct.Crystal,
                            (int)nextTileProduct.Money,
                            (int)nextTileProduct.Mana,
                            (int)nextTileProduct.Crystal
                        );

            listObject.Add(listItem.GetComponent<UIListItemContainer>());

            // Fetches the same next-level master again to compute the fame left after the upgrade.
            TerritoryLevelMaster master = GameModel.Current.Master.GetTerritoryLevelMaster((int)village.VillageLevel + 1);
            int currentFame = (int)GameModel.Current.City.ResourceStatus.Fame.Current;
            int remainingFame = currentFame - master.FameRequired;

            // Adds the fame line only when the result is not negative. For example, 1200 current
            // and 500 required shows "1200 → 700".
            if (remainingFame >= 0)
            {
                message += TermDefinition.Instance.UsingFame + "  " + currentFame + " " + TermDefinition.Instance.RightArrow + " " + remainingFame + "\n";
            }
            message += TermDefinition.Instance.RequiredTime + "  " + Constants.GetTimeSpanString(new TimeSpan(0, 0, nextLevelMst.TimeRequired));

            PopUpDialogAndItems(message, listObject, (f) =>
                {
                    // On accept, the next level's fame cost is sent together with the village id
                    // captured at release time.
                    mapController.MapModel.LevelUpVillage(villageId, nextLevelMst.FameRequired);
                    GameModel.Current.CloseDialog();
                }, OnTouchDecline);
        }
    }

    /// <summary>
    /// OnTouchButton performs the RELEASE check itself, so none is needed here.
    /// </summary>
    private void OnTouchRemoveTerritory(ref POINTER_INFO ptr)
    {
        OnTouchButton(ref ptr, TermDefinition.Instance.DestructionConfirmation, (villageId) => { mapController.MapModel.RemoveTerritory(villageId); });
    }

    /// <summary>
    /// On accept, the chosen village becomes current and the City scene is requested. The dialog is
    /// closed after the lambda returns.
    /// </summary>
    private void OnTouchControl(ref POINTER_INFO ptr)
    {
        OnTouchButton(ref ptr, TermDefinition.Instance.ThisVillageControlConfirmation, (villageId) =>
        {
            GameModel.Current.WorldMap.Village.CurrentVillageId = villageId;
            GameModel.Current.SceneChanger.Change("City");
        });
    }

    /// <summary>
    /// Type 3 villages open the ManageTerritory scene with the id stored in HtmlData. Types 2 and 0
    /// open the unit status page in the web view with query values v and t. Other types do nothing.
    /// </summary>
    private void OnManageTerritoyButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            if (tileDetailController.ViewModel.MapTile.Detail == null)
            {
                return;
            }

            var village = tileDetailController.ViewModel.MapTile.Detail.SimpleVillage;
            if (village.VillageType == 3)
            {
                GameModel.Current.HtmlData.VillageIdByManageTerritory = tileDetailController.ViewModel.MapTile.Detail.SimpleVillage.VillageId;
                GameModel.Current.SceneChanger.Change("ManageTerritory");
            }
            else if (village.VillageType == 2 || village.VillageType == 0)
            {
                //部隊管理
                // webviewで部隊管理画面を開く
                var dic = new Dictionary<string, string>();

                dic.Add("v", village.VillageId.ToString());
                dic.Add("t", "move");
                GameModel.Current.WebView.OpenWebView("/manage/unit_status.php", dic, null);
            }
        }
    }

    /// <summary>
    /// Every close path shares the full Close sequence.
    /// </summary>
    public void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            Close();
        }
    }

    /// <summary>
    /// 資源を表示
    /// </summary>
    /// <param name="facilityId">施設ID</param>
    /// <param name="position">パネル位置</param>
    private void ShowResouce(int facilityId, PanelPosition position)
    {
        FacilityMaster facility = GameModel.Current.Master.GetFacilityMaster(facilityId);
        if (facility.IsMaterial)
        {
            //資源
            FacilityAnimationParameters money = Constants.FacilityAnimationParametersTable[facilityId];

            //スプライトを生成
            var prefab = (money == null)
                ? Resources.Load(facilityPrefabPath + "0")
                : Resources.Load(facilityPrefabPath + money.Frames);
            var MaterialsSpriteObject = Instantiate(prefab) as GameObject;
            MaterialsSpriteObject.GetComponent<Sprite>().Managed = false;
            MaterialsSpriteObject.GetComponent<Sprite>().spriteMesh.Init();

            //マテリアル
            var material = Resources.Load("Facility/Materials/" + facilityId) as Material;
            MaterialsSpriteObject.renderer.material = material;

            //配置する親の決定
            MaterialsSpriteObject.transform.parent = cityBackGround.transform.FindChild("Panels").transform;

            //配置場所の指定
            MaterialsSpriteObject.transform.localPosition = new Vector3(position.X, position.Y, -0.1f);
            MaterialsSpriteObject.transform.localScale = new Vector3(1, 1, 1);

            //名前の指定
            MaterialsSpriteObject.gameObject.name = facilityId.ToString();

            //表示Layerを指定
            MaterialsSpriteObject.layer = LayerMask.NameToLayer("GUI");

            //リストで管理
            facilityResourceList.Add(MaterialsSpriteObject);
        }
    }

    /// <summary>
    /// Dismisses the panel, tells the controller to close, then hands control back to the troop
    /// dispatch tutorial if anything listens.
    /// </summary>
    public void Close()
    {
        GetComponent<UIPanel>().Dismiss();
        tileDetailController.Close();
        HideTroopDispatchTutorial();
    }

    /// <summary>
    /// Stores the tile's position as the model's current point, moves the camera there and closes
    /// the panel.
    /// </summary>
    public void OnTouchCenterView(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            Solleren.TSS.Models.Point point = tileDetailController.ViewModel.TilePos;

            mapController.MapModel.CurrentTilePoint = point;

            if (mapController != null)
            {
                //マップ情報生成
                mapController.SetCameraPosition(point);

                Close();
            }
            else
            {
                //次の地点へ
                GameModel.Current.SceneChanger.Change(mapController.MapModel.GetSceneName());
            }
        }
    }

    /// <summary>
    /// Wraps both callbacks so isPopUp is cleared before they run. A call made while another
    /// helper's dialog is open is dropped without notice.
    /// </summary>
    private void PopUpDialog(string message, Action<string> accept, Action<string> decline)
    {
        if(!isPopUp)
        {
            isPopUp = true;
            Action<string> onacceptWrapper = (x) => { isPopUp = false; accept(x); };
            Action<string> ondeclineWrapper = (x) => { isPopUp = false; decline(x); };
            GameModel.Current.ShowDialog(
                message,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    onacceptWrapper),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    ondeclineWrapper));
        }
    }

    /// <summary>
    /// One Close button only; passing null leaves out the second button.
    /// </summary>
    private void PopUpMessageDialog(string message)
    {
        if (!isPopUp)
        {
            isPopUp = true;
            Action<string> ondeclineWrapper = (x) => { isPopUp = false; OnTouchDecline(x); };
            GameModel.Current.ShowDialog(
                message,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Close,
                    ondeclineWrapper),
                null);
        }
    }

    /// <summary>
    /// Same guard as PopUpDialog, but it also passes list items and asks for the large dialog size.
    /// </summary>
    private void PopUpDialogAndItems(string message, List<IUIListObject> list, Action<string> accept, Action<string> decline)
    {
        if (!isPopUp)
        {
            isPopUp = true;
            Action<string> onacceptWrapper = (x) => { isPopUp = false; accept(x); };
            Action<string> ondeclineWrapper = (x) => { isPopUp = false; decline(x); };
            GameModel.Current.ShowDialog(
                message,
                list,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    onacceptWrapper),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    ondeclineWrapper),
                CommonDialogWindow.DialogSize.Large);
        }
    }
    private void OnTouchDecline(string data)
    {
        GameModel.Current.CloseDialog();
    }

    /// <summary>
    /// Does nothing without subscribers. Otherwise it sends a null tutorial with a zero position
    /// and asks the map controller to re-check the troop dispatch tutorial.
    /// </summary>
    private void HideTroopDispatchTutorial()
    {
        if (TroopDispatchTutorialChanged != null)
        {
            this.TroopDispatchTutorialChanged(null, Vector3.zero);
            ShowMapTileGuide();
        }
    }

    /// <summary>
    /// 探索タイルのチュートリアルを表示
    /// </summary>
    private void ShowMapTileGuide()
    {
        mapController.CheckTroopDispatchTutorial();
    }

    /// <summary>
    /// Starts with the guardian hidden (scale 0, empty text). It is shown at scale 1 when the card
    /// master exists and the tile is empty, has RelationType 4, or is a type 3 village. The weak
    /// element icon and label are shown whenever the card master exists, even if the guardian stays
    /// hidden.
    /// </summary>
    private void ShowGuardianCharacter(Solleren.TSS.Models.Point pos, int? monsterCardNo)
    {
        SpriteText strGuardian = guardianCharacter.GetComponentInChildren<SpriteText>();

        guardianCharacter.transform.localScale = new Vector3(0, 0, 0);
        strGuardian.Text = string.Empty;

        // Reads the tile from the map model at pos, not from the tile shown by DisplayInternal.
        MapTileData tile = mapController.MapModel.MapData[(int)pos.X, (int)pos.Y];

        MasterData master = GameModel.Current.Master;
        if (monsterCardNo != null)
        {
            // An unknown card number clears the text, hides the element icon and leaves the weak
            // element untouched.
            NPCCardCharacterMaster monsterCharMaster = master.GetNPCCardMaster((int)monsterCardNo);
            if (monsterCharMaster == null)
            {
                strGuardian.Text = string.Empty;
                elementSprite.Hide(true);
                return;
            }

            elementSprite.Hide(false);
            int element_index = monsterCharMaster.Element.Index();

            //部隊派遣時のエージェント選択画面をキャンセルして戻ってきた場合
            //部隊派遣タイルがNPC支配下でも正常に表示されるように変更
            if (tile.Detail != null)
            {
                int? relationType = tile.Detail.RelationType;
                if ((relationType.HasValue && relationType == 4) ||
                   (tile.Detail.SimpleVillage.VillageType == 3))
                {
                    guardianCharacter.transform.localScale = new Vector3(1, 1, 1);
                    strGuardian.Text = TermDefinition.Instance.EncounterMonster + ":" + monsterCharMaster.CharacterName;
                    elementSprite.SetUVs(Constants.ElementIconUVs[element_index]);
                }
            }
            else
            {
                guardianCharacter.transform.localScale = new Vector3(1, 1, 1);
                strGuardian.Text = TermDefinition.Instance.EncounterMonster + ":" + monsterCharMaster.CharacterName;
                elementSprite.SetUVs(Constants.ElementIconUVs[element_index]);
            }

            // The weak element's index selects its icon from the same UV table.
            Element weakElement = master.GetWeakElement(monsterCharMaster.Element);
            weakLabel.Hide(false);
            weakElementSprite.Hide(false);
            weakElementSprite.SetUVs(Constants.ElementIconUVs[weakElement.Index()]);
        }
    }

    /// <summary>
    /// Empty tiles show NPC on both buttons with no data and disable them. Occupied tiles store the
    /// owner and alliance ids in the buttons' data and show their names.
    /// </summary>
    private void ShowOwerInformationButton(MapTileData tile)
    {
        if (tile.Detail == null)
        {
            ownerButton.data = null;
            allianceButton.data = null;
            ownerButton.Text = TermDefinition.Instance.NPC;
            allianceButton.Text = TermDefinition.Instance.NPC;
            ownerButton.controlIsEnabled = false;
            allianceButton.controlIsEnabled = false;
        }
        else
        {
            // UserId 1 keeps the owner button disabled, although the id is still stored.
            // AllianceId 1 is handled the same way below.
            if (tile.Detail.SimpleVillage.User.UserId == 1)
            {
                ownerButton.controlIsEnabled = false;
            }
            else
            {
                ownerButton.controlIsEnabled = true;
            }
            if (tile.Detail.SimpleVillage.Alliance.AllianceId == 1)
            {
                allianceButton.controlIsEnabled = false;
            }
            else
            {
                allianceButton.controlIsEnabled = true;
            }

            ownerButton.data = tile.Detail.SimpleVillage.User.UserId;
            allianceButton.data = tile.Detail.SimpleVillage.Alliance.AllianceId;

            ownerButton.Text = tile.Detail.SimpleVillage.User.UserName;
            allianceButton.Text = tile.Detail.SimpleVillage.Alliance.AllianceName;
        }
    }

    /// <summary>
    /// Ignores null or 0 data. Otherwise it closes this panel first, then opens the profile scene
    /// for the stored user id.
    /// </summary>
    private void OnOwnerButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            if (ptr.targetObj.Data != null && (int)ptr.targetObj.Data != 0)
            {
                Close();
                GameModel.Current.HtmlData.ProfileId = (int)ptr.targetObj.Data;
                GameModel.Current.SceneChanger.Change("ProfileForMap");
            }
        }
    }

    /// <summary>
    /// Unlike the owner button, this does not close the panel before changing to the Alliance
    /// scene.
    /// </summary>
    private void OnAllianceButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            if (ptr.targetObj.Data != null && (int)ptr.targetObj.Data != 0)
            {
                GameModel.Current.HtmlData.SelectAllianceId = (int)ptr.targetObj.Data;
                GameModel.Current.SceneChanger.Change("Alliance");
            }
        }
    }


    /// <summary>
    /// 拠点占領の管理ボタンの表示を決定する
    /// </summary>
    /// <param name="tile">Tile.</param>
    /// <param name="isRegistered">Is Base Capture Registered.</param>
    private void SetManagementButtonOfBaseCapture(MapTileData tile, bool isRegistered)
    {
        // いったんボタンを隠す
        baseCaptureButton.Hide(true);

        // ボタンが表示できるかどうかで処理を中断
        bool isBaseCaptureOfNPC = IsBaseCaptureOfNPC(tile);
        if (isBaseCaptureOfNPC == false)
        {
            return;
        }

        // 処理ボタン or 連合状況確認ボタンのどちらを表示するか
        bool isRegisterButton = IsRegisterButtonOfBaseCapture(isRegistered);
        if (isRegisterButton)
        {
            baseCaptureButton.Hide(false);
            SetButton(baseCaptureButton.gameObject, TermDefinition.Instance.BaseCaptureRegistButtonLabel, OnAcceptRegisterButton);
            return;
        }

        if (isRegistered)
        {
            baseCaptureButton.Hide(false);
            SetButton(baseCaptureButton.gameObject, TermDefinition.Instance.BaseCaptureInformationButtonLabel, OnAcceptInformationButton);
        }
    }

    /// <summary>
    /// 拠点占領ターゲットかどうか
    /// </summary>
    /// <returns><c>true</c>, 拠点占領ターゲット, NPC拠点以外, <c>false</c> otherwise.</returns>
    /// <param name="tile">Tile.</param>
    private bool IsBaseCaptureOfNPC(MapTileData tile)
    {
        bool isBaseCaptureOfNPC = false;

        // NPC以外の場合は表示しない
        if (tile.Detail != null)
        {
            if (tile.TileType == MapTileData.Type.NpcCastle || tile.TileType == MapTileData.Type.NpcFort)
            {
                isBaseCaptureOfNPC = true;
            }
        }

        return isBaseCaptureOfNPC;
    }

    /// <summary>
    /// 拠点管理の登録権限確認
    /// </summary>
    /// <returns><c>true</c>, 申し込み要件を満たし申し込み未登録, <c>false</c> otherwise.</returns>
    /// <param name="isRegistered">Is Registered.</param>
    private bool IsRegisterButtonOfBaseCapture(bool isRegistered)
    {
        // Once registered, the result is false regardless of post.
        bool isRegisterButton = false;
        if (isRegistered)
        {
            // 登録済みの場合、申し込みボタンは存在しない
            return isRegisterButton;
        }

        // 権限確認
        if (
            (GameModel.Current.User.AlliancePostType == AlliancePost.Leader ||
             GameModel.Current.User.AlliancePostType == AlliancePost.SubLeader)
            )
        {
            isRegisterButton = true;
        }

        return isRegisterButton;
    }

    /// <summary>
    /// 申込みボタン押下時のイベント
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnAcceptRegisterButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.BaseCaptureRegistrationDialogMessage, OnRequestRegistrationButton);
        }
    }

    /// <summary>
    /// 拠点占領登録依頼
    /// </summary>
    private void OnRequestRegistrationButton()
    {
        // The request uses the selected tile's coordinates. The busy indicator stays on until the
        // RPC completes, and an RPC error shows no dialog.
        Solleren.TSS.RPC.Position position = new Solleren.TSS.RPC.Position((int)tileDetailController.ViewModel.TilePos.X, (int)tileDetailController.ViewModel.TilePos.Y);
        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.BaseCaptureModel.RegisterBaseCapture(position).OnComplete((t) =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error == null)
            {
                // 結果に応じて画面を更新する
                string messageText;
                // Starts null and gets exactly one handler through +=, depending on the outcome.
                Action<string> onDecline = null;
                // An empty RegisterErrorMessage counts as success. Closing that dialog refreshes
                // the detail display so the information button replaces the register button.
                if (string.IsNullOrEmpty(t.Result.RegisterErrorMessage))
                {
                    // 登録に成功
                    messageText = TermDefinition.Instance.BaseCaptureRegistrationFinishedDialogMessage;
                    onDecline += (string successStr) =>
                    {
                        GameModel.Current.CloseDialog();
                        tileDetailController.RefreshToDisplay();
                    };
                }
                else
                {
                    // 登録に失敗
                    messageText = t.Result.RegisterErrorMessage;
                    // On failure the server's message is shown, and closing it refreshes nothing.
                    onDecline += (string failedStr) =>
                    {
                        GameModel.Current.CloseDialog();
                    };
                }
                GameModel.Current.ShowDialog(messageText, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, onDecline), null);
            }
        });
    }

    /// <summary>
    /// 管理ボタン押下イベント
    /// </summary>
    /// <param name="ptr">Ptr.</param>
    private void OnAcceptInformationButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            Solleren.TSS.RPC.Position position = new Solleren.TSS.RPC.Position((int)tileDetailController.ViewModel.TilePos.X, (int)tileDetailController.ViewModel.TilePos.Y);
            mapController.BaseCaptureView.OpenTargetDetailDirect(position);
        }
    }

}
