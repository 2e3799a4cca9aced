/*
 * Shows the detail panel for one facility slot in a village: its name, level, bonus text, build
 * cost and time, dependency requirements, and the construct, charge-construct, destroy and rename
 * buttons. SetFacilityDetail is the entry point. It resets the button layout, asks the
 * FacilityBuildHelper for the build state, then fills every label and decides which buttons are
 * visible and accept input. Reload re-runs it against the latest village data. The fields
 * canConstruct and requirementText carry the result of that pass to OnResourceUpdated, which later
 * enables or disables construction as resources change, while OnDisable clears the helper and the
 * facility image so the next opening starts fresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Commands;
using Solleren.TSS.Infrastructure;

public class FacilityDetailView : GameEventDrivenBehavior
{

	/// <summary>
	/// Width and height passed to SetSize for the facility image created in DisplayFacilityImage,
	/// so the image is always square.
	/// </summary>
	private float facilitySpriteWidth = 58f;
    private float facilitySpriteHeight = 58f;


    /// <summary>
    /// Holds the facility and master being shown plus their computed build state; the checks in
    /// this view read it after CheckCanBuild runs, and OnDisable resets it with Init.
    /// </summary>
    private FacilityBuildHelper buildHelper = new FacilityBuildHelper();


    // 施設建造申請・申請解除
    private string requirementText = string.Empty;

    /// <summary>
    /// Show and Hide only change visibility; Enabled and Disabled keep the button visible and
    /// toggle whether it takes input, and ControlButtonState further limits Enabled by the build
    /// state.
    /// </summary>
    private enum ButtonState 
    {
        Show,   
        Hide,   
        Enabled,    
        Disabled,   
    }

    [SerializeField]
    private CommonPanelBackground background = null;

    [SerializeField]
    private GameObject constructionButton = null;	// 施設建造申請ボタン

    [SerializeField]
    private GameObject chargeConstructionButton = null; // チャージ施設建造ボタン

    [SerializeField]
    private GameObject destructionButton = null;   // 施設建造申請取り消しボタン

    [SerializeField]
    private GameObject changeVillageNameButton = null; // 村名変更ボタン

    [SerializeField]
    private GameObject facilitySprite = null;

    [SerializeField]
    private GameObject changeVillageNameInputDialogPrefab = null;

    [SerializeField]
    private SpriteText facilityDetail = null;		// 施設説明

    [SerializeField]
    private SpriteText dependenceMessage = null;        // 依存関係に関するメッセージ

    [SerializeField]
    private SpriteText elevatedLevel = null;            // 施設レベル

    [SerializeField]
    private SpriteText increasedBonus = null;          // 施設効果

    [SerializeField]
    private SpriteText requiredResourcesLabel = null;   // 必要資源ラベル

    [SerializeField]
    private SpriteText constructionTimeLabel = null;    // 建設時間ラベル

    [SerializeField]
    private SpriteText constructionMessage = null;         // 建設できない理由のメッセージ表示用

    [SerializeField]
    private TimeSpanView timeSpanView = null;

    [SerializeField]
    private ResourceCountView goldView = null;          // 金数

    [SerializeField]
    private ResourceCountView crystalView = null;       // クリスタル数

    /// <summary>
    /// Found by object name in Awake; it receives the confirm callbacks wired to the buttons and is
    /// asked to dismiss panels and drive tutorials.
    /// </summary>
    private CityController cityController;          // コントローラー
    /// <summary>
    /// Instance of the facility image prefab, created lazily by DisplayFacilityImage and destroyed
    /// in OnDisable, so it is built at most once per opening of the panel.
    /// </summary>
    private GameObject facilityObject = null;
    /// <summary>
    /// Created on the first rename tap and reused on later taps.
    /// </summary>
    private InputDialog changeVillageNameInputDialog = null;

    /// <summary>
    /// Local positions on one button row at y -110: the two-button layout uses x -50 and 50, the
    /// three-button layout x -90, 0 and 90.
    /// </summary>
    private Vector3 Button2LeftPos = new Vector3(-50f,-110f, -0.1f);
    private Vector3 Button2RightPos = new Vector3(50f,-110f, -0.1f);
    private Vector3 Button3LeftPos = new Vector3(-90f,-110f, -0.1f);
    private Vector3 Button3CenterPos = new Vector3(0f,-110f, -0.1f);
    private Vector3 Button3RightPos = new Vector3(90f,-110f, -0.1f);
    private Vector3 facilitySpritePosition = new Vector3(0,0, -0.1f);
    /// <summary>
    /// False means construction is blocked for a reason other than resources; OnResourceUpdated
    /// then leaves the construct buttons as they are.
    /// </summary>
    private bool canConstruct = false;

    private void Awake()
    {
        // GameObject.Find returns null when no active object has this name, so the scene must
        // contain an active CityController object when this view awakes.
        cityController = GameObject.Find("CityController").GetComponent<CityController>();

        // モデル取得
        SetGame(GameModel.Current);
    }
    

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // Each time the city reports new resource values, OnResourceUpdated re-checks whether they
        // cover the build cost.
        model.City.ResourceUpdated += OnResourceUpdated;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        // Mirrors SubscribeModel so the handler is detached from the same event it was attached
        // to.
        model.City.ResourceUpdated -= OnResourceUpdated;
    }

    // Use this for initialization
    private void Start()
    {
        // Close taps go through OnCloseButton, which dismisses panels and picks a tutorial step.
        background.CloseButton.SetInputDelegate(OnCloseButton);

        requiredResourcesLabel.Text = TermDefinition.Instance.RequiredResources;
        constructionTimeLabel.Text = TermDefinition.Instance.ConstructionTime;
    }

    private void OnDisable()
    {        
        // Forgetting the type and resetting the helper drops the last facility shown; destroying
        // the image makes DisplayFacilityImage build a new one with the next facility's UVs.
        _type = null;

        buildHelper.Init();

        Destroy(facilityObject);
    }

    /// <summary>
    /// Type string from the last SetFacilityDetail call, replayed by Reload so a refresh keeps the
    /// same button layout and actions.
    /// </summary>
    private string _type;
    public void Reload()
    {
        // Reload redraws from the helper's remembered master and facility; with no master there is
        // nothing to redraw.
        FacilityMaster master = buildHelper.CurrentFacilityMaster;
        Facility facility = buildHelper.CurrentFacility;

        if (master == null)
        {
            return;
        }

        // 情報がすでに古くなっていたら再描画できないので閉じる
        if (facility != null)
        {
            // Looks the facility up again by village and panel; if the village or the facility on
            // that panel is gone, the panel is dismissed instead of redrawn.
            var v = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(facility.VillageId);
            Facility fa = null;

            if (v != null)
            {
                fa = v.GetFacility(facility.PanelId);
            }

            if (fa == null)
            {
                base.gameObject.GetComponent<UIBistateInteractivePanel>().Dismiss();
                return;
            }

            // Replaces the stale instance with the fresh one before the redraw.
            facility = fa;
        }

        SetFacilityDetail(_type, master, facility);
    }

    public void SetFacilityDetail(string type, FacilityMaster master, Facility facility)
    {
        // Restores the default button layout and texts first, so the build-state checks below
        // start from a known state each time.
        this.ResetButtons(facility);

        requirementText = string.Empty;

        _type = type;

        // モデル取得
        CityModel city = GameModel.Current.City;
        // A null facility means an empty slot and counts as level 0; otherwise the level is read
        // from the city's facility queue for this village and panel.
        int facilityLevel = facility == null ? 0 : city.FacilityQueue.GetCurrentLevel(facility.VillageId, facility.PanelId);
        requirementText = string.Empty;
        // Starts true; CheckConstruction, CheckFacilityQueue and the level-max branch set it false
        // when a rule other than resources blocks building.
        canConstruct = true;

        // Everything below reads the helper's state, so this check must run before the button is
        // chosen.
        buildHelper.CheckCanBuild(facility, master);

        UIButton button = constructionButton.GetComponent<UIButton>();
        // In the charge state the separate charge button is the one labelled and wired;
        // ControlButtonState shows only one of the two.
        if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
        {
            button = chargeConstructionButton.GetComponent<UIButton>();
        }

        // FacilityDetailButton reads facility.PanelId, so it needs a non-null facility; any other
        // string matches neither case and only the common display below runs.
        switch (type)
        {
            case "ConstructionButton":
                // The plain construction label is used only for a first build with nothing under
                // construction; otherwise the label offers to queue an extension.
                if (buildHelper.IsFirstBuild && !buildHelper.IsCurrentBuilding)
                {
                    button.Text = TermDefinition.Instance.Construction;
                }
                else
                {
                    button.Text = TermDefinition.Instance.PrepareExtensionFacility;
                }

                // チャージ施設建造
                if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
                {
                    ChargeItemMaster chargeMst = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE); // チャージ施設建造のCP
                    // The charge label has two lines: the action text, then the add-queue charge
                    // item's price followed by the CP term, so a price of 50 shows "50" and the CP
                    // term under the action.
                    button.Text = TermDefinition.Instance.PrepareExtensionFacility + "\n" + chargeMst.Price + TermDefinition.Instance.CP;
                    button.SetInputDelegate(cityController.ConfirmChargeBuildFacility);
                }
                else
                {
                    button.SetInputDelegate(cityController.ConfirmBuildFacility);
                }
                ControlButtonState(ButtonState.Enabled);

                // May disable construction and set requirementText for a build-count, home-village
                // or dependency reason.
                CheckConstruction(master);
                break;
            case "FacilityDetailButton":

                // Dependency messages concern new construction only, so they are cleared for an
                // existing facility.
                dependenceMessage.Text = string.Empty;

                if (buildHelper.IsFirstBuild && !buildHelper.IsCurrentBuilding)
                {
                    button.Text = buildHelper.CanRebuild ? TermDefinition.Instance.RebuildFacility : TermDefinition.Instance.LevelUpFacility;
                }
                else
                {
                    button.Text = buildHelper.CanRebuild ? TermDefinition.Instance.PrepareRebuildFacility : TermDefinition.Instance.PrepareExtensionFacility;
                }

                // チャージ施設建造
                if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
                {
                    ChargeItemMaster chargeMst = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE);
                    string text = buildHelper.CanRebuild ? TermDefinition.Instance.PrepareRebuildFacility : TermDefinition.Instance.PrepareExtensionFacility;
                    button.Text = text + "\n" + chargeMst.Price + TermDefinition.Instance.CP;
                }

                // Panel 1 in the home base leaves destroy untouched, where ResetButtons keeps it
                // hidden; on panel 1 elsewhere the destroy button, labelled as a return to
                // territory, is enabled as well.
                if (facility.PanelId == 1)
                {
                    if (GameModel.Current.WorldMap.Village.CurrentVillageId == GameModel.Current.WorldMap.Village.HomeBaseVillageId)
                    {
                        ControlButtonState(ButtonState.Enabled); 
                    }
                    else
                    {
                        ControlButtonState(ButtonState.Enabled, ButtonState.Enabled);
                    }
                }
                else
                {
                    ControlButtonState(ButtonState.Enabled, ButtonState.Enabled);
                }

                // チャージ建設だったら　チャージ建設開始の話へ
                if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
                {
                    // Inside the charge state, the rebuild-or-extend choice follows CanRebuild, as
                    // it does in the free branches below.
                    if (buildHelper.CanRebuild)
                    {
                        button.SetInputDelegate(cityController.ConfirmChargeRebuildFacility);   // チャージ作り直し
                    }
                    else
                    {
                        button.SetInputDelegate(cityController.ConfirmChargeExtendFacility);    // チャージ作る
                    }
                }
                else if (buildHelper.CanRebuild)
                {
                    button.SetInputDelegate(cityController.ConfirmRebuildFacility);
                }
                else
                {
                    button.SetInputDelegate(cityController.ConfirmExtendFacility);
                }
                break;
        }

        // 最大レベル以上あるいは作り直しできない場合は再建築も建築もできない
        if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.IsLevelMax)
        {
            // The queue check runs first; its last test treats IsLevelMax as a blocked state and
            // writes IsBuildQueueMax, which the IsLevelMax text on the next line then replaces.
            CheckFacilityQueue(facility);

            requirementText = TermDefinition.Instance.IsLevelMax;
            ControlButtonState(ButtonState.Disabled);
            canConstruct = false;
            
            timeSpanView.SetData("[#24162A]--:--:--");
        }
        // 最大建造数もしくは作り直しできない場合は再建築も建築もできない
        else if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.IsBuildCountMax)
        {
            // The message names the rebuild target, as its facility name followed by the Of and
            // build-count-max terms.
            requirementText = buildHelper.RebuildFacilityMaster.FacilityName + TermDefinition.Instance.Of + TermDefinition.Instance.IsBuildCountMax;
            ControlButtonState(ButtonState.Disabled);

            timeSpanView.SetData("[#24162A]--:--:--");
        }
        else
        {
            // A level 2 facility shows the time for level 3 and an empty slot shows level 1; a
            // rebuild uses the rebuild level master instead.
            int nextLevel = facilityLevel + 1;

            FacilityLevelMaster nextLevelMaster = buildHelper.CurrentFacilityMaster.GetFacilityLevelMaster(nextLevel);
            if (buildHelper.CanRebuild)
            {
                nextLevelMaster = buildHelper.RebuildFacilityLevelMaster;
            }
			
            // Runs after the switch so that the queue, destroy and queue-capacity states override
            // the enabled states set above.
            CheckFacilityQueue(facility);
			
			// 時間の表示
            System.TimeSpan buildTimeSpan = new TimeSpan(0, 0, nextLevelMaster.TimeRequired);
			// TimeRequired is in seconds, so 3900 becomes a span of 1 hour 5 minutes before it is
			// formatted.
			timeSpanView.SetData("[#24162A]" + Constants.GetTimeSpanString(buildTimeSpan));
        }

        // 必要資源を表示
        if (buildHelper.CanRebuild)
        {
            // A rebuild is priced as the first level of the rebuild master: passing level 0 makes
            // DisplayResources show the level 1 cost.
            DisplayResources(buildHelper.RebuildFacilityMaster, 0);
        }
        else
        {
            DisplayResources(buildHelper.CurrentFacilityMaster, facilityLevel);
        }

        // 施設名表示
        background.Title = buildHelper.CurrentFacilityMaster.FacilityName;
        if (facility != null)
        {
            // An existing facility shows the helper's CurrentLevel, while an empty slot is always
            // titled as level 1.
            background.Title += " - Lv." + buildHelper.CurrentLevel;
        }
        else
        {
            background.Title += " - Lv.1";
        }

        // 施設レベルアップ時レベル表示
        if (facility != null)
        {
            // 施設レベル表示
            elevatedLevel.Text = "Lv." + buildHelper.CurrentLevel;

            // レベルアップ時のレベル表示
            int nextLevel = 0;

            // nextLevel stays 0 when no master exists for the following level, so no arrow is
            // appended; a rebuild shows the rebuild level instead, giving a result such as "Lv.3"
            // then the arrow and 4.
            FacilityLevelMaster levelMaster = buildHelper.CurrentFacilityMaster.GetFacilityLevelMaster(buildHelper.CurrentLevel + 1);
            if (levelMaster != null)
            {
                nextLevel = levelMaster.Level;
            }

            if (buildHelper.CanRebuild)
            {
                nextLevel = buildHelper.RebuildFacilityLevelMaster.Level;
            }

            // レベルが設定されていたら表示
            if (nextLevel != 0)
            {
                elevatedLevel.Text += " " + TermDefinition.Instance.RightArrow + " [#E495FF]" + nextLevel;
            }

        }
        // まだ施設建造されていない場合
        else
        {
            elevatedLevel.Text = "Lv.1";
        }

        // 作り直しできる場合
        string rebuildString = string.Empty;
        if (buildHelper.CanRebuild)
        {
            rebuildString = "  [#FF3C3C]" + TermDefinition.Instance.EnableRebuild;
        }
        elevatedLevel.Text += rebuildString;

        // 施設説明文
        facilityDetail.Text = "[#24162A]" + buildHelper.CurrentFacilityMaster.Comment;

        // 施設建造のメッセージ
        constructionMessage.Text = "[#FF3C3C]" + requirementText;
        
        // 本拠地ホームの場合は滞在上限数も表示する
        if (facility != null && facility.PanelId == 1)
        {
            // The staying power appears as current over max, for example 4 / 10, on a new line
            // after the description.
            Village village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
            facilityDetail.Text += "\n" + TermDefinition.Instance.StayingPowerForVillage + village.StayingPowerCurrent + " / " + village.StayingPowerMax;
        }

        
        // Keeps the image already created during this opening, if any.
        DisplayFacilityImage();

        // 施設効果
        increasedBonus.Text = string.Empty;
        // An existing facility shows the bonus of its current level; an empty slot reads level 1
        // instead.
        FacilityLevelMaster nextMaster = buildHelper.CurrentFacilityMaster.GetFacilityLevelMaster(facilityLevel);
        if(facilityLevel==0)
            nextMaster = buildHelper.CurrentFacilityMaster.GetFacilityLevelMaster(1);
        if (nextMaster != null)
        {
            increasedBonus.Text = nextMaster.Bonus;
        }
        // Master text holds line breaks as a backslash followed by n; they become real newlines
        // before the split below.
        increasedBonus.Text = increasedBonus.Text.Replace("\\n", "\n");

        // 建造できる場合施設効果からレベルアップの効果を削除する
        if(facilityLevel == 0 )
        {
            // For an empty slot each line keeps only the text before the RightArrow term, dropping
            // the upgrade target; lines "Atk 5{arrow}8" and "Def 3" become "Atk 5" and "Def 3",
            // joined again with newlines.
            string outputBonus = string.Empty;
            string[] inputBonus = increasedBonus.Text.Split('\n');
            bool first = true;
            foreach (var ii in inputBonus)
            {
                if(!first)
                {
                    outputBonus += "\n";
                }

                int index = ii.IndexOf(TermDefinition.Instance.RightArrow);
                if (index == -1)
                {
                    outputBonus += ii;
                }
                else
                {
                    outputBonus += ii.Substring(0, ii.IndexOf(TermDefinition.Instance.RightArrow));
                }
                first = false;
            }
            increasedBonus.Text = outputBonus;
        }

        // Called last, after canConstruct and requirementText are final, so a resource update
        // handled by OnResourceUpdated sees this facility's final state.
        city.RaiseUpdateResource();

		cityController.HideTutorial();
    }

    private void OnChangeVillageNameButton(ref POINTER_INFO ptr)
	{
		// Only a tap acts; other pointer events from the same press return at once.
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) 
		{
			return;
		}

        if (changeVillageNameInputDialog == null)
        {
            // The dialog is parented to this panel's parent rather than to the panel, placed at z
            // -20, limited to 12 characters and kept inactive until Display shows it.
            GameObject dialog = Instantiate(changeVillageNameInputDialogPrefab) as GameObject;
            dialog.transform.parent = this.transform.parent;
            dialog.transform.localPosition = new Vector3(0, 0, -20f);

            changeVillageNameInputDialog = dialog.GetComponent<InputDialog>();
            changeVillageNameInputDialog.SetMaxLength(12);

            Utility.SetActiveRecursively(dialog, false);
        }
        // Other managed panels are closed before the dialog opens.
        cityController.DismissManagedPanels();

        changeVillageNameInputDialog.Display(
            TermDefinition.Instance.InputVillageNameDialogText, 
            TermDefinition.Instance.Header_VillageNameRegister,
            GameModel.Current.WorldMap.Village.CurrentVillage.VillageName,
            TermDefinition.Instance.Confirm,
            TermDefinition.Instance.Cancel,
            (string villageName) =>
            {
                // Sends the entered name for the current village; on success an OK dialog with the
                // SetBookmarkSuccess text is shown, and on failure this callback shows nothing.
                GameModel.Current.WorldMap.Village.SetVillageName(GameModel.Current.WorldMap.Village.CurrentVillage.VillageId, 
                    villageName, 
                    (bool success)=>
                    {
                        if(success)
                        {
                            GameModel.Current.ShowDialog(
                                TermDefinition.Instance.SetBookmarkSuccess,
                                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (string f) =>
                                {
                                    GameModel.Current.CloseDialog();
                                }
                                , null),
                                null
                            );
                        }
                    }
                );
            },
            null
            );
	}
    /// <summary>
    /// Sets the default layout: rename and destroy hidden, both construct buttons visible in one
    /// shared slot. The layout then depends on the panel: an empty slot centres construct; panel 1
    /// in the home base puts rename left and construct right; panel 1 elsewhere uses three slots
    /// for rename, return to territory and construct; any other panel puts destroy left and
    /// construct right.
    /// </summary>
    private void ResetButtons(Facility facility)
    {
        changeVillageNameButton.GetComponent<CommonUIButton>().Hide(true);
        destructionButton.GetComponent<CommonUIButton>().Hide(true);
        constructionButton.GetComponent<CommonUIButton>().Hide(false);
        chargeConstructionButton.GetComponent<CommonUIButton>().Hide(false);

        // The handlers are set again on each reset, and destroy always calls the controller's
        // destroy confirmation, even when labelled as a return to territory.
        changeVillageNameButton.GetComponent<UIButton>().SetInputDelegate(OnChangeVillageNameButton);
        destructionButton.GetComponent<UIButton>().SetInputDelegate(cityController.ConfirmDestroyFacility);

        changeVillageNameButton.GetComponent<UIButton>().Text = TermDefinition.Instance.ChangeVillageName;
        destructionButton.GetComponent<UIButton>().Text = TermDefinition.Instance.DestructionFacility;

        if (facility == null)
        {

            constructionButton.transform.localPosition = Button3CenterPos;
            chargeConstructionButton.transform.localPosition = Button3CenterPos;
        }
        else if (facility.PanelId == 1)
        {
            changeVillageNameButton.GetComponent<CommonUIButton>().Hide(false);
            changeVillageNameButton.GetComponent<UIButton>().Text = TermDefinition.Instance.ChangeVillageName;



            if (GameModel.Current.WorldMap.Village.CurrentVillageId == GameModel.Current.WorldMap.Village.HomeBaseVillageId)
            {
                changeVillageNameButton.transform.localPosition = Button2LeftPos;

                constructionButton.transform.localPosition = Button2RightPos;
                chargeConstructionButton.transform.localPosition = Button2RightPos;
            }
            else
            {
                destructionButton.GetComponent<CommonUIButton>().Hide(false);
                destructionButton.GetComponent<UIButton>().Text = TermDefinition.Instance.ReturnToTerritory;

                changeVillageNameButton.transform.localPosition = Button3LeftPos;

                destructionButton.transform.localPosition = Button3CenterPos;

                constructionButton.transform.localPosition = Button3RightPos;
                chargeConstructionButton.transform.localPosition = Button3RightPos;
            }
        }
        else
        {
            destructionButton.GetComponent<CommonUIButton>().Hide(false);
            destructionButton.GetComponent<UIButton>().Text = TermDefinition.Instance.DestructionFacility;

            destructionButton.transform.localPosition = Button2LeftPos;

            constructionButton.transform.localPosition = Button2RightPos;
            chargeConstructionButton.transform.localPosition = Button2RightPos;
        }
    }

    /// <summary>
    /// Builds the image only when none exists, so its UVs come from the facility shown first after
    /// enabling; later SetFacilityDetail calls keep that image until OnDisable destroys it.
    /// </summary>
    private void DisplayFacilityImage()	//施設画像表示
    {
        if (facilityObject == null)
        {
            UnityEngine.Object pt = Resources.Load("Facility/Prefabs/FacilityMenuMaster", typeof(GameObject));
            facilityObject = Instantiate(pt) as GameObject;
            facilityObject.layer = LayerMask.NameToLayer("GUI");
            facilityObject.transform.parent = facilitySprite.transform;
            facilityObject.transform.localPosition = facilitySpritePosition;
            // The UVs pick the facility's image by its id.
            facilityObject.GetComponent<SimpleSprite>().SetUVs(Constants.GetFacilityUVs(buildHelper.CurrentFacilityMaster.FacilityId));
            facilityObject.GetComponent<SimpleSprite>().SetSize(facilitySpriteWidth, facilitySpriteHeight);
        }
    }

    // 施設建造できるかどうかをチェック
    private void CheckConstruction(FacilityMaster master)
    {
        dependenceMessage.Text = string.Empty;
        // canConstruct here is the village's build permission for this facility; when it is false,
        // construction is disabled.
        canConstruct = master.GetCanBuildByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId);

        if (!canConstruct)
        {
            ControlButtonState(ButtonState.Disabled);
        }

        // The reasons are tested in order and the first match is written: build count reached, not
        // allowed in the home village, then not allowed outside it; otherwise dependency text is
        // built.
        if (master.IsMaxBuildByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId))
        {
            requirementText = TermDefinition.Instance.IsBuildCountMax;
        }
        else if (!master.CanBuildHome && GameModel.Current.WorldMap.Village.CurrentVillageId == GameModel.Current.WorldMap.Village.HomeBaseVillageId)
        {
            requirementText = TermDefinition.Instance.CanBuildExceptHomeVillage;
        }
        else if (!master.CanBuildBase && GameModel.Current.WorldMap.Village.CurrentVillageId != GameModel.Current.WorldMap.Village.HomeBaseVillageId)
        {
            requirementText = TermDefinition.Instance.CanBuildOnlyHomeVillage;
        }
        else
        {
            SetRequirementText(master);
        }
    }

    /// <summary>
    /// Writes dependency text to dependenceMessage, not requirementText, and only when the current
    /// village cannot build this facility.
    /// </summary>
    private void SetRequirementText(FacilityMaster master)
    {
        dependenceMessage.Text = string.Empty;

        if (!master.GetCanBuildByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId))
        {
            string localString = string.Empty;
            string dependenceString = string.Empty;
            string noDependenceString = string.Empty;
            string cannotConstructMessage = string.Empty;
            bool dependenceMaxFlag = true;

            // 依存関係
            foreach (DependenceFacilityMasterGroup dependenceFacilityMasterGroup in master.DependenceFacilityGroupMst)
            {
                // Each dependency group becomes one clause. Facilities that share a GroupId
                // collapse to the first one listed, and facilities with no group get keys -1, -2
                // and so on, so each of them is kept.
                Dictionary<int?, DependenceFacilityMaster> dependenceFacilityDic = new Dictionary<int?, DependenceFacilityMaster>();
                int ungroupedKey = 0;

                // 設定されている依存都市を作成
                foreach (DependenceFacilityMaster dependenceFacilityMaster in dependenceFacilityMasterGroup.DependenceFacilityMst)
                {
                    FacilityMaster tempMaster = GameModel.Current.Master.GetFacilityMaster(dependenceFacilityMaster.FacilityId);

                    if (tempMaster == null)
                    {
                        continue;
                    }

                    if (tempMaster.GroupId == null)
                    {
                        dependenceFacilityDic.Add(--ungroupedKey, dependenceFacilityMaster);
                    }
                    else
                    {
                        DependenceFacilityMaster dfm = new DependenceFacilityMaster();
                        // A GroupId already present means another facility from the same group was
                        // added, so this one is skipped.
                        if (dependenceFacilityDic.TryGetValue(tempMaster.GroupId, out dfm))
                        {
                            continue;
                        }
                        dependenceFacilityDic.Add(tempMaster.GroupId, dependenceFacilityMaster);
                    }

                }

                // Clauses for successive groups are joined with the And term, and required entries
                // inside a group with the Or term, so groups [A, B] and [C] read A Or B And C.
                if (!dependenceMaxFlag)
                {
                    dependenceString += TermDefinition.Instance.And;
                }
                bool dependenceFlag = true;

                // 依存文字列を作成
                foreach (KeyValuePair<int?, DependenceFacilityMaster> dependenceData in dependenceFacilityDic)
                {
                    DependenceFacilityMaster dependenceFacilityMaster = dependenceData.Value;

                    FacilityMaster tempMaster = GameModel.Current.Master.GetFacilityMaster(dependenceFacilityMaster.FacilityId);
                    // DependenceType 1 lists required facilities; any other type names an
                    // excluding facility, and only the last such name is kept.
                    if (dependenceFacilityMasterGroup.DependenceType == 1)
                    {

                        if (dependenceFacilityMaster.LocalFlg)
                        {
                            // Once any required entry is local, the same-village note is used for
                            // the whole message.
                            localString = TermDefinition.Instance.SameVillage;
                        }

                        cannotConstructMessage = string.Empty;
                        if (dependenceFacilityMaster.CountRequired > 1)
                        {
                            // The count text is built for this entry only.
                            cannotConstructMessage = string.Format(TermDefinition.Instance.RequiredFacilityCount, dependenceFacilityMaster.CountRequired);
                        }

                        if (!dependenceFlag)
                        {
                            dependenceString += TermDefinition.Instance.Or;
                        }

                        dependenceString += string.Format(TermDefinition.Instance.RequiredFacility, tempMaster.FacilityName, dependenceFacilityMaster.LevelRequired, cannotConstructMessage);
                    }
                    else
                    {
                        noDependenceString = tempMaster.FacilityName + TermDefinition.Instance.CanNotBuildForDependance;
                    }

                    // Set to false after every entry, excluding ones too, so the next required
                    // entry in the same group is preceded by Or.
                    dependenceFlag = false;
                }

                dependenceMaxFlag = false;
            }

            // 依存テキスト
            dependenceMessage.Text = "[#FF3C3C]" + string.Format(TermDefinition.Instance.RequiredFacilityForDependence, dependenceString, localString);

            //依存排他テキスト
            if (noDependenceString != string.Empty)
            {
                // The exclusion note gets its own line when a requirement list comes before it.
                dependenceMessage.Text += (dependenceString != string.Empty ? "\n" : string.Empty) + noDependenceString;
            }
            
        }
    }

    /// <summary>
    /// Adds queue-related limits on top of the earlier button states, and later checks here
    /// override earlier ones.
    /// </summary>
    private void CheckFacilityQueue(Facility facility)
    {
        CityModel city = GameModel.Current.City;

        if (facility != null)
        {
            if (city.FacilityQueue.CheckBuilding(facility.VillageId, facility.PanelId))
            {
                // While the facility is under construction, construct stays visible with its
                // current input state and destroy is disabled.
                ControlButtonState(ButtonState.Show, ButtonState.Disabled);
                requirementText = TermDefinition.Instance.IsBuilding;
            }
            else if (city.FacilityQueue.CheckDestroying(facility.VillageId, facility.PanelId))
            {
                // While it is being destroyed, both buttons are disabled and building is blocked.
                ControlButtonState(ButtonState.Disabled, ButtonState.Disabled);
                requirementText = TermDefinition.Instance.IsDestroying;
                canConstruct = false;
            }

            // A pending village-to-territory move, a village-wide destruction or a fort building
            // facility blocks destroy and building; the construct button's state is left
            // unchanged.
            if (this.IsDestroyingVillage() || city.FacilityQueue.CheckDestroyingByVillageId(facility.VillageId) || facility.IsFortBuildingFacility)
            {
                ControlButtonState(null, ButtonState.Disabled);
                canConstruct = false;
            }

            // もしb本拠地ではなく、施設番号が１（町の真ん中の建物）かつ村破壊中なら壊して戻せない
            if (GameModel.Current.WorldMap.Village.CurrentVillageId != GameModel.Current.WorldMap.Village.HomeBaseVillageId &&
                facility.PanelId == 1 &&
                this.IsDestroyingVillage())
            {
                canConstruct = false;
                ControlButtonState(ButtonState.Disabled, ButtonState.Disabled);
            }
        }

        // Runs even with no facility. Any build state other than these three, IsLevelMax included,
        // disables construct and sets the queue-full message, which is why the level-max caller
        // writes its own text afterwards.
        if (buildHelper.BuildState != FacilityBuildHelper.BuildStates.IsDestroying &&
            buildHelper.BuildState != FacilityBuildHelper.BuildStates.CanFreeBuild &&
            buildHelper.BuildState != FacilityBuildHelper.BuildStates.CanChargeBuild)
        {
            ControlButtonState(ButtonState.Disabled);
            requirementText = TermDefinition.Instance.IsBuildQueueMax;
            canConstruct = false;
        }
    }

    /// <summary>
    /// True when the city holds a village-to-territory queue entry.
    /// </summary>
    private bool IsDestroyingVillage()
    {
        QueueTerritory qt = GameModel.Current.City.GetVillageToTerritoryQueue();
        
        return !(qt == null);
    }

    // 必要資源を表示
    private void DisplayResources(FacilityMaster master, int currentLevel)
    {
        // Shows dashes at or above max level; otherwise the cost of the next level. With MaxLevel
        // 5, level 5 gives dashes and level 2 gives level 3's money and crystal.
        int maxLevel = master.MaxLevel;
        string gold = "--     ";
        string crystal = "--     ";

        if (currentLevel < maxLevel)
        {
            int nextLevel = currentLevel + 1;

            FacilityLevelMaster levelMaster = master.GetFacilityLevelMaster(nextLevel);

            gold = levelMaster.BuildCost.Money.ToString();
            crystal = levelMaster.BuildCost.Crystal.ToString();
        }

        goldView.SetData(ResourceCountView.ImageType.Gold, "[#24162A]" + gold);
        crystalView.SetData(ResourceCountView.ImageType.Crystal, "[#24162A]" + crystal);
    }

    private void OnResourceUpdated(ResourceStatus resource)
    {
        // Acts only when no other rule blocked building and the helper reports the facility can be
        // built.
        if (canConstruct && buildHelper.CanBuildFacility)
        {
            bool b = buildHelper.CheckSufficiency(resource);

            UIButton button = constructionButton.GetComponent<UIButton>();
            // Re-enabling restores requirementText over the shortage message. Only the regular
            // button's flag is read; in the charge state Enabled leaves that flag false, so each
            // sufficient update repeats this step.
            if (b == true && button.controlIsEnabled == false)
            {
                ControlButtonState(ButtonState.Enabled);

                constructionMessage.Text = "[#FF3C3C]" + requirementText;
            }
            else if (b == false)
            {
                // A shortage disables both construct buttons, whatever the build state.
                ControlButtonState(ButtonState.Disabled);

                // 資源が足りない
                constructionMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.ScarcityOfResources;
            }
        }
    }

    // 建造アイコン、破壊アイコンの表示状態の管理
    private void ControlButtonState(ButtonState? construct, ButtonState? destory = null)
    {
        // 建造アイコン
        Action<bool> constructControl = isHide =>
        {
            // Only one construct button is shown: the charge one in the charge state and the
            // regular one otherwise. isHide applies to that one, and the other is always hidden.
            if (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild)
            {
                chargeConstructionButton.GetComponent<UIButton>().Hide(isHide);
                constructionButton.GetComponent<UIButton>().Hide(true);
            }
            else
            {
                chargeConstructionButton.GetComponent<UIButton>().Hide(true);
                constructionButton.GetComponent<UIButton>().Hide(isHide);
            }
        };

        // A null argument leaves that button unchanged, so callers can adjust only construct or
        // only destroy.
        if (construct != null)
        {
            switch (construct)
            {
                case ButtonState.Show:
                    constructControl(false);
                    break;

                case ButtonState.Hide:
                    constructControl(true);
                    break;

                case ButtonState.Enabled:
                    constructControl(false);
                    // Each button takes input only when its own build state holds, so in any other
                    // state both stay visible but take no input.
                    constructionButton.GetComponent<UIButton>().controlIsEnabled = (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanFreeBuild);
                    chargeConstructionButton.GetComponent<UIButton>().controlIsEnabled = (buildHelper.BuildState == FacilityBuildHelper.BuildStates.CanChargeBuild); 

                    break;

                case ButtonState.Disabled:
                    constructControl(false);
                    constructionButton.GetComponent<UIButton>().controlIsEnabled = false;
                    chargeConstructionButton.GetComponent<UIButton>().controlIsEnabled = false;
                    break;
            }
        }

        // 破壊アイコン
        if (destory != null)
        {
            // Only Enabled and Disabled affect destroy; ResetButtons sets whether it is visible.
            switch (destory)
            {
                case ButtonState.Enabled:
                    destructionButton.GetComponent<UIButton>().controlIsEnabled = true;
                    break;

                case ButtonState.Disabled:
                    destructionButton.GetComponent<UIButton>().controlIsEnabled = false;
                    break;
            }
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        // Panels are dismissed first, then the tutorial step checked depends on whether the panel
        // showed an empty slot or an existing facility.
        cityController.DismissManagedPanels();

        if (buildHelper.CurrentFacility == null)
        {
            cityController.CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionIndicator));
        }
        else
        {
            cityController.CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator));
        }
    }
}
