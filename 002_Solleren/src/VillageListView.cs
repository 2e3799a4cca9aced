/*
 * Builds and runs the village list panel. Initialize creates the area button and a fixed set of
 * rows: one per fame threshold in the master data, plus one. ShowVillageList fills the rows from
 * the map model and starts a countdown that refreshes each row's queue text once a second. Rows
 * with a village offer a move button, empty rows offer construction once the city's fame reaches
 * that row's threshold, and rows for villages still being set up show their remaining time.
 * Initialize must run before ShowVillageList, which reads mapModel and the rows Initialize
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.RPC.HashValue;
using UnityEngine;
using System.Collections;

public class VillageListView : MonoBehaviour
{
	#region UnityEditor

    [SerializeField]
    private CommonPanelBackground background = null;

    [SerializeField]
    private UIScrollList scrollList = null;

    [SerializeField]
    private GameObject villageListItemPrefab = null;

    [SerializeField]
    private GameObject sidePanelButtons = null;

    [SerializeField]
    private GameObject areaButtonPrefab = null;

    /// <summary>
    /// Public and serialized; when set, Initialize moves it under this view.
    /// </summary>
    [SerializeField]
    public Transform BottomContainer = null;

	#endregion

    private GameObject areaButton;

    private MapModelBase mapModel;

    private Action dismissPanelAction;

    private Action<int> moveToVillageAction;

	/// <summary>
	/// Background tints: selected for the current village, normal for other villages, disabled for
	/// a locked empty row, and acceptable for an empty row where a village can be built.
	/// </summary>
	private readonly static Color selectedColor = new Color(0.25f, 0.19f, 0.3f);

	private readonly static Color normalColor = new Color(0.4f, 0.36f, 0.42f);
    
	private readonly static Color disableColor = new Color(0.55f, 0.55f, 0.55f);

    private readonly static Color acceptableColor = new Color(0.74f, 0.29f, 0.5f);

    /// <summary>
    /// The row of the current village, which the list scrolls to after it is filled.
    /// </summary>
    private UIListItemContainer currentItem = null;

    /// <summary>
    /// When true, rows for villages still being moved from a territory get a working move button
    /// during the countdown; when false, that button is shown disabled.
    /// </summary>
    private bool enableMoveButtonOnTerritoryToVillageListItem { get; set; }
    
	/// <param name="mapModel">Map model.</param>
	/// <param name="buttonPos">Button position.</param>
	/// <param name="buttonPressAction">Button press action.</param>
	/// <param name="dismissPanelAction">Dismiss panel action.</param>
	/// <param name="moveToVillageAction">Move to village action.</param>
	/// <param name="enableTerritoryToVillageMoveButton">If set to <c>true</c> enable territory to village move button.</param>
    public void Initialize(MapModelBase mapModel, Vector3 buttonPos, EZInputDelegate buttonPressAction, Action dismissPanelAction, Action<int> moveToVillageAction, bool enableTerritoryToVillageMoveButton)
    {
        this.mapModel = mapModel;
        this.dismissPanelAction = dismissPanelAction;
        this.moveToVillageAction = moveToVillageAction;
        this.enableMoveButtonOnTerritoryToVillageListItem = enableTerritoryToVillageMoveButton;

        this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
        this.background.Title = TermDefinition.Instance.Header_MoveTerritoryBase;

        if (this.BottomContainer != null)
        {
            this.BottomContainer.parent = this.gameObject.transform;
            this.BottomContainer.rotation = this.transform.rotation;
            this.BottomContainer.localScale = Vector3.one;
            // Placed 90 units below the view's origin, with unit scale and the view's rotation.
            this.BottomContainer.localPosition = new Vector3(0, -90, 0);
        }

        // One row per fame threshold plus one, so three thresholds give four rows.
        for (int i = 0; i < GameModel.Current.Master.RequireFameForVillageMaster.Count + 1; i++)
        {
            var item = Instantiate(this.villageListItemPrefab) as GameObject;
            var listItem = item.GetComponent<UIListItemContainer>();
            this.scrollList.AddItem(listItem);
        }

        // The area button is created only on the first call; later calls keep the existing button
        // and its handler.
        this.CreateAreaButton(buttonPos, buttonPressAction);
    }

    private void OnDisable()
    {
        // Stops the countdown, the only coroutine this view runs; it is started from an
        // IEnumerator, which a stop by name does not match.
        this.StopAllCoroutines();
    }

	/// <param name="currentVillageId">Current village identifier.</param>
    public void ShowVillageList(int currentVillageId)
    {
        // When Villages is null the rows are left as they are, but the countdown is still
        // restarted below.
        if (this.mapModel.Village.Villages != null)
        {
            var villages = this.mapModel.Village.Villages.ToList();
            for (int i = 0; i < GameModel.Current.Master.RequireFameForVillageMaster.Count + 1; i++)
            {
                var item = this.scrollList.GetItem(i);
                // Rows beyond the known villages get null and become empty slots.
                var village = villages.Count > i ? villages[i] : null;
                var villageListItem = item.gameObject.GetComponent<VillageListItem>();

                this.SetListItemData(i, village, villageListItem, currentVillageId);

                // This comparison comes after SetListItemData, because a village row gets its
                // VillageId there.
                if (villageListItem.VillageId == currentVillageId)
                {
                    this.currentItem = item as UIListItemContainer;
                }
            }
        }

        if (currentItem != null)
        {
            this.scrollList.ScrollToItem(this.currentItem, 0.1f);
        }

        // Stopping first keeps only one countdown running when this method is called again.
        this.StopAllCoroutines();
        this.StartCoroutine(this.Countdown());
    }

	/// <param name="index">Index.</param>
	/// <param name="village">Village.</param>
	/// <param name="item">Item.</param>
	/// <param name="currentVillageId">Current village identifier.</param>
    private void SetListItemData(int index, IVillage village, VillageListItem item, int currentVillageId)
    {
        if (village == null)
        {
            item.CityText.Text = TermDefinition.Instance.TerritoryBase + index;
            // Empty row i uses threshold i - 1. With two villages and three thresholds, rows 2 and
            // 3 check entries 1 and 2.
            if (GameModel.Current.City.ResourceStatus.Fame.Total >= GameModel.Current.Master.RequireFameForVillageMaster[index - 1])
            {
                item.QueueText.Text = TermDefinition.Instance.AcceptableConstructionVillage;
                item.EnableConstructVillageButton(this.OnConstructionButton);
                item.Background.SetColor(acceptableColor);
            }
            else
            {
                item.QueueText.Text = string.Format(TermDefinition.Instance.RequireFame, GameModel.Current.Master.RequireFameForVillageMaster[index - 1]);
                item.HideButton();
                item.Background.SetColor(disableColor);
            }
        }
        else
        {
            // 拠点名(x,y)
            item.CityText.Text = village.VillageName + "(" + village.VillageX + "," + village.VillageY + ")";
            item.QueueText.Text = string.Empty;
            item.EnableMoveToVillageButton(village.VillageId, this.OnMoveToVillageButton);
            // item.VillageId was just set by EnableMoveToVillageButton, so this compares the row's
            // own village with the current one.
            item.Background.SetColor(item.VillageId == currentVillageId ? selectedColor : normalColor);
        }
    }
        
	/// <param name="pos">Position.</param>
	/// <param name="buttonPressAction">Button press action.</param>
    private void CreateAreaButton(Vector3 pos, EZInputDelegate buttonPressAction)
    {
        // The Unity object's bool conversion is also false after the button has been destroyed,
        // and in that case a new button is made.
        if (!this.areaButton)
        {
            this.areaButton = Instantiate(this.areaButtonPrefab) as GameObject;
            this.areaButton.transform.parent = this.sidePanelButtons.transform;
            this.areaButton.transform.localPosition = pos;
            this.areaButton.GetComponent<UIButton>().SetInputDelegate(buttonPressAction);
        }
    }

	/// <returns>The countdown.</returns>
    private IEnumerator Countdown()
    {
        // Runs until stopped by ShowVillageList or OnDisable, refreshing every row once a second
        // against GameModel.Current.Now.
        while (true)
        {
            var territoryQueue = this.mapModel.TerritoryQueue;
            var territoryToVillageQueueList = territoryQueue.GetAllTerritoryToVillageQueue();

            for (int i = 0; i < this.scrollList.Count; i++)
            {
                var obj = this.scrollList.GetItem(i);
                var item = obj.gameObject.GetComponent<VillageListItem>();

                var villageToTerritoryQueue = territoryQueue.GetVillageToTerritoryQueue(item.VillageId);
                // A village that is being moved to a territory shows that move instead of its
                // build queue.
                if (villageToTerritoryQueue != null)
                {
                    item.QueueText.Text = "[#E495FF]" + TermDefinition.Instance.DuringVillageToTerritory + "  " + villageToTerritoryQueue.GetRemainingTimeString(GameModel.Current.Now);
                }
                else if (i < this.mapModel.Village.Villages.Count())
                {
                    // A row within the village count shows the number of queued builds and the
                    // remaining time of the build with the latest ReserveDate; it stays empty when
                    // nothing is queued.
                    item.QueueText.Text = string.Empty;
                    var villageQueue = GameModel.Current.City.FacilityQueue.GetBuildItem(item.VillageId);
                    if (villageQueue.Any())
                    {
                        villageQueue.Sort((x, y) => x.ReserveDate.CompareTo(y.ReserveDate));
                        item.QueueText.Text = "[#E495FF]" + string.Format(TermDefinition.Instance.BuildingNow, villageQueue.Count(), villageQueue.Last().GetRemainingTimeString(GameModel.Current.Now));
                    }
                }
                else if (i < this.mapModel.Village.Villages.Count() + territoryToVillageQueueList.Count())
                {
                    // Rows just past the villages map onto pending territory-to-village moves in
                    // order: with two villages, row 2 shows the first pending move and row 3 the
                    // second.
                    var queue = territoryToVillageQueueList[i - this.mapModel.Village.Villages.Count()];
                    item.QueueText.Text = "[#E495FF]" + TermDefinition.Instance.DuringTerritoryToVillage + "  " + queue.GetRemainingTimeString(GameModel.Current.Now);

                    if (this.enableMoveButtonOnTerritoryToVillageListItem)
                    {
                        item.EnableMoveToVillageButton(queue.VillageId, this.OnMoveToVillageButton);
                    }
                    else
                    {
                        item.DisableButton(TermDefinition.Instance.ChangeVillage);
                    }
                }
            }

            yield return new WaitForSeconds(1);
        }
    }

    private void DismissPanels()
    {
        if (this.dismissPanelAction != null)
        {
            this.dismissPanelAction();
        }
    }
		
	/// <param name="ptr">Ptr.</param>
    private void OnMoveToVillageButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Panels are dismissed before the move action runs.
            this.DismissPanels();

            if (this.moveToVillageAction != null)
            {
                // The row is found through the tapped object's parent, so the button must be a
                // direct child of the row.
                var obj = ptr.targetObj;
                var item = obj.transform.parent.gameObject.GetComponent<VillageListItem>();
                this.moveToVillageAction(item.VillageId);                
            }
        }
    }

	/// <param name="ptr">Ptr.</param>
    private void OnConstructionButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.AcceptableVillageConfirmation,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.MoveToMap, f =>
                {
                    // In the "City" scene this button leaves for the "Map" scene; in any other
                    // scene it closes the dialog and the panels.
                    if (Application.loadedLevelName == "City")
                    {
                        GameModel.Current.SceneChanger.Change("Map");
                    }
                    else
                    {
                        GameModel.Current.CloseDialog();
                        this.DismissPanels();
                    }
                }),
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => GameModel.Current.CloseDialog()));
        }
    }

	/// <param name="ptr">Ptr.</param>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.DismissPanels();
        }
    }
}
