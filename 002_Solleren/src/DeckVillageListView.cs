/*
 * Runs a panel where the player picks a village and one of its units, then confirms that pair as
 * the one being edited. Initialize must be called before the object is first enabled, because
 * OnEnable and Start both read the controller. Each time the panel is enabled, it rebuilds the
 * village list and the unit list for the current village. Tapping a village rebuilds the unit list
 * with that village's first unit selected. Tapping a unit only records its id. Confirm passes the
 * village to the setEditingVillage callback and the unit to CardModel.EditingUnitId, then
 * dismisses the panel.
 */
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DeckVillageListView : MonoBehaviour
{
    /// <summary>
    /// Radio group shared by all village buttons, so only one village can be selected at a time.
    /// </summary>
    private const int villageGroupId = 0;

    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private GameObject listItemPrefab;
    [SerializeField]
    private UIScrollList villageList;
    [SerializeField]
    private UIScrollList unitList;
    [SerializeField]
    private UIButton acceptButton;
    [SerializeField]
    private SpriteText villageListTitleText;
    [SerializeField]
    private SpriteText unitListTitleText;

    private DeckControllerBase controller;
    private UIPanelManager panelManager;
    private int unitId;
    private int villageId;
    private Action<int, bool> setEditingVillage;
    private Action ShowTutorial;

    private void Awake()
    {
        // 初期位置と表示面をマネージャを利用して設定する。
        panelManager = GameObject.Find("UIPanelManager").GetComponent<UIPanelManager>();
    }

    private void Start()
    {
        this.acceptButton.SetInputDelegate(this.OnConfirmButton);
        this.background.CloseButton.SetInputDelegate(this.OnPressClose);
        acceptButton.Text = TermDefinition.Instance.Confirm;
        background.Title = TermDefinition.Instance.Header_SelectOrganizationTroopUnits;
        villageListTitleText.Text = "[#24162A]" + TermDefinition.Instance.TerritoryBase;
        unitListTitleText.Text = "[#24162A]" + TermDefinition.Instance.AssignedTroops;
        // Start runs after the first OnEnable, so on first display these values replace any that
        // OnEnable set.
        unitId = controller.CardModel.EditingUnitId;
        villageId = controller.MapModel.Village.CurrentVillageId;
    }

    private void OnEnable()
    {
        this.villageList.ClearList(true);
        this.unitList.ClearList(true);
        acceptButton.spriteText.gameObject.SetActive(true);
        villageId = controller.MapModel.Village.CurrentVillageId;
        CreateVillageList();
        CreateUnitList(controller.MapModel.Village.CurrentVillageId, false);
    }

    public void Initialize(DeckControllerBase controller, Action<int, bool> setEditingVillage)
    {
        this.controller = controller;
        this.setEditingVillage = setEditingVillage;
    }

    /// <summary>
    /// Only ShowTutorial is stored. It is called when the panel is dismissed by confirm or close.
    /// </summary>
    public void InitializeTutorial(Action ShowTutorial, Action HideTutorial)
    {
        this.ShowTutorial = ShowTutorial;
    }

    //今持っている拠点のリストを作成
    private void CreateVillageList()
    {
        if (controller != null && controller.MapModel.Village.Villages != null)
        {
            foreach (var village in controller.MapModel.Village.Villages)
            {
                var listItemParam = Instantiate(listItemPrefab) as GameObject;
                var listButton = listItemParam.GetComponent<CommonListItemButton>().Create(CommonListItemButton.ButtonType.Radio, new Vector2(210, 38));

                listButton.RadioButton.useParentForGrouping = false;
                listButton.RadioButton.SetGroup(villageGroupId);
                listButton.RadioButton.Text = village.VillageName;
                // The village that is current in the map model starts out selected.
                listButton.RadioButton.Value = village.VillageId == controller.MapModel.Village.CurrentVillageId;

                listButton.RadioButton.SetInputDelegate(OnTouchVillageButton);
                // The village id is kept on the button, where OnTouchVillageButton reads it back.
                listButton.RadioButton.data = village.VillageId;

                // dataがlistItemParam.GetComponent<UIListItemContainer>()では設定できないのでこうしてます・・・ウーン
                var listItem = listItemParam.gameObject.GetComponent<UIListItemContainer>();
                villageList.AddItem(listItem);
            }
        }
    }

    //今持っている部隊のリストを作成
    private void CreateUnitList(int villageId, bool selectTopUnit)
    {
        // One row is built per unit unlock message plus one, whether or not a unit exists for that
        // row. Example: with 3 unlock messages and 2 units, rows 1 and 2 show the units and rows 3
        // and 4 are disabled rows with lock text.
        List<Unit> unitList = controller.CardModel.Units.GetByVillageId(villageId);
        var unitLocks = Solleren.TSS.Models.GameModel.Current.Master.UnitUnlockMessages;
        for (var i = 0; i < unitLocks.Data.Count + 1; i++)
        {
            var listItemParam = Instantiate(listItemPrefab) as GameObject;
            var listButton = listItemParam.GetComponent<CommonListItemButton>().Create(CommonListItemButton.ButtonType.Radio, new Vector2(190, 38));
            var listItem = listItemParam.gameObject.GetComponent<UIListItemContainer>();
            listButton.RadioButton.useParentForGrouping = false;
            // Each unit list uses the village id as its radio group, so one unit can be selected
            // within the list.
            listButton.RadioButton.SetGroup(villageId);

            if (i < unitList.Count && unitList[i] != null)
            {
                // 拠点が変更された際には先頭の部隊を選択状態にしておく
                unitId = selectTopUnit ? unitList[0].UnitId : controller.CardModel.EditingUnitId;
                listButton.RadioButton.Value = unitList[i].UnitId == unitId;


                listButton.RadioButton.SetInputDelegate(OnTouchUnitButton);
                listButton.RadioButton.data = unitList[i].UnitId;
                listButton.RadioButton.Text = TermDefinition.Instance.Unit + (i + 1).ToString();

                // 未編成状態の場合
                if (this.isBlankUnit(unitList[i]))
                {
                    listButton.RadioButton.Text += " : " + TermDefinition.Instance.UnorganizedTroops;
                }
            }
            else
            {
                // Rows with no unit show lock text for their index, are tinted and cannot be
                // pressed.
                var LockText = controller.CardModel.GetUnitLockText(i);
                listButton.RadioButton.Text = TermDefinition.Instance.Unit + (i + 1).ToString() + " : " + LockText;
                listButton.RadioButton.spriteText.SetColor(new Color(0.7f, 0.4f, 0.5f, 0.8f));
                listButton.RadioButton.controlIsEnabled = false;
            }
            this.unitList.AddItem(listItem);
        }
    }

    private void DestroyUnitList()
    {
        this.unitList.ClearList(true);
    }

    // 未編成の部隊か調べる
    private bool isBlankUnit(Unit unit)
    {
        // A unit counts as blank when none of its front, middle or back slots holds a card.
        return !unit.FrontCardId.HasValue && !unit.MiddleCardId.HasValue && !unit.BackCardId.HasValue;
    }

    private void OnTouchVillageButton(ref POINTER_INFO ptr)
    {
        // Every handler here acts only on RELEASE, so presses and drags over a button do nothing.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            villageId = (int)ptr.targetObj.Data;
            DestroyUnitList();
            CreateUnitList(villageId, true);
        }
    }

    //OKボタンを押したらアタックする部隊を変更してマージ画面に戻る演出コールを叩きます
    private void OnConfirmButton(ref POINTER_INFO ptr)
    {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            // The village is passed to the caller's callback with false, and the chosen unit is
            // written to the card model before the panel closes.
            setEditingVillage(villageId, false);
            controller.CardModel.EditingUnitId = unitId;
            DestroyUnitList();
            this.panelManager.Dismiss();
            if (ShowTutorial != null) ShowTutorial();
            return;
        }
    }

    private void OnTouchUnitButton(ref POINTER_INFO ptr)
    {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            unitId = (int)ptr.targetObj.Data;
        }
    }

    /// <summary>
    /// Closes without applying the choice, so the card model's EditingUnitId stays as it was.
    /// </summary>
    private void OnPressClose(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            DestroyUnitList();
            this.panelManager.Dismiss();
            if (ShowTutorial != null) ShowTutorial();
        }
    }
}
