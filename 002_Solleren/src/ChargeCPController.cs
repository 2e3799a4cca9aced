/*
 * Builds the CP purchase screen. On Start it requests the product master from the server, stores
 * the purchase limits and product list on CpCharger, and lays out one item tile per exhibited
 * product. Outside Mobage mode it also sends the exhibited product IDs to the store controller;
 * the reply comes back as a "CheckProductIds" hook message and rebuilds the tiles filtered to
 * those IDs. Tile buttons are enabled from the user's age and total purchase amount, and they are
 * rechecked whenever either model value changes. Purchase taps go through a confirmation dialog
 * that the isPopUp flag keeps to one at a time.
 */
using Solleren;
using Solleren.IteratorTasks;
using Solleren.NativeCodes;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChargeCPController : GameEventDrivenBehavior
{
    /// <summary>
    /// Scene references assigned in the Inspector; OnDestroy clears the ones from background
    /// through restoreButton.
    /// </summary>
    [SerializeField] private CommonPanelBackground background;
    [SerializeField] private GameObject cpItemPrefab;
    [SerializeField] private SpriteText possessionCP;
    [SerializeField] private SpriteText headerMessage;
    [SerializeField] private SpriteText balloonMessage;
    [SerializeField] private SpriteText cpPurchaseNotes;
    [SerializeField] private UIPanel cautionPanel;
    [SerializeField] private CommonUIButton cautionButton;
    [SerializeField] private CommonUIButton restoreButton;
    [SerializeField] private AgeConfirmationPanel ageConfirmationPanel;

    /// <summary>
    /// True while a PopUpDialog is on screen, so a second purchase tap cannot open another dialog;
    /// Accept or Decline sets it back to false.
    /// </summary>
    private bool isPopUp = false;
    /// <summary>
    /// Tiles from the latest CreateCPItems call; the enable-state update walks this list and
    /// expects each entry to carry a ChargeCPItemView.
    /// </summary>
    private List<GameObject> CpBuyButtonList = new List<GameObject>();

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.User.UserPointUpdated += UserPointUpdated;
        // Called once right away so the CP label shows the current value instead of waiting for
        // the first update event.
        UserPointUpdated(model.User.UserPoint);

        // Both events use the parameterless overload, which rereads birthdate and purchase total
        // from the model, so it does not matter which one changed.
        model.User.TotalPurchaseAmount.Changed += UpdateCPBuyButtonsEnableState;
        model.User.Birthdate.Changed += UpdateCPBuyButtonsEnableState;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.User.UserPointUpdated -= UserPointUpdated;
        model.User.TotalPurchaseAmount.Changed -= UpdateCPBuyButtonsEnableState;
        model.User.Birthdate.Changed -= UpdateCPBuyButtonsEnableState;
    }

    private void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();

        if (GameModel.Current.MobageMode)
        {
            MobageCheckLoginStatus();
        }
        else
        {
            Initialize();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        background = null;
        cpItemPrefab = null;
        possessionCP = null;
        headerMessage = null;
        balloonMessage = null;
        cpPurchaseNotes = null;
        cautionPanel = null;
        cautionButton = null;
        restoreButton = null;
    }

    void MobageCheckLoginStatus()
    {
    }

    void ShowMobageConfirmLoginDialog()
    {
        var acceptButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,
                                                               (f) =>
                                                               {
                                                                   GameModel.Current.SceneChanger.Change("MobageConfirmLogin");
                                                                   GameModel.Current.CloseDialog();
                                                               });
        var declineButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,
                                                               (f) =>
                                                               {
                                                                   GameModel.Current.SceneChanger.Back();
                                                                   GameModel.Current.CloseDialog();
                                                               });
        GameModel.Current.ShowDialog(TermDefinition.Instance.MobageNotLoginWarning, acceptButton, declineButton);
    }

    private void Initialize()
    {
        // The title reads as the PurchaseCP term followed by the world name in parentheses.
        background.Title = TermDefinition.Instance.PurchaseCP + " (" + GameModel.Current.World.WorldName + ")";
        background.CloseButton.SetInputDelegate(OnBackButton);
        SetGame(GameModel.Current);

        GameModel.Current.HookController.MessageReceived += HookReceived;
        // Registers the matching unsubscription, so the hook handler is detached together with
        // this behaviour's other disposables.
        this.AddDisposable(GameModel.Current.HookController, x => x.MessageReceived -= HookReceived);

        restoreButton.SetInputDelegate(OnrestoreButton);
        restoreButton.Text = TermDefinition.Instance.ConfirmPayment;


        if (GameModel.Current.MobageMode) restoreButton.Hide(true);
        else restoreButton.Hide(false);

        // On an error the callback returns early, so no fade-in, tiles or messages are set up.
        GetCPShoppingList()
            .OnComplete(res =>
            {
                if (res.Error != null) return;
                var result = res.Result;

                // Limits are stored before the maintenance check, so they are set even when sales
                // are closed.
                GameModel.Current.CpCharger.CPPurchaseLimits = result.CpPurchaseLimits;

                // An empty maintenance message means normal sale; otherwise the else branch hides
                // the header, notes and caution button and shows the message in red.
                if (string.IsNullOrEmpty(result.MaintenanceMessage))
                {
                    GameModel.Current.CpCharger.CpProductlist = result.CpProductMst;

                    if (GameModel.Current.MobageMode)
                    {
                        GameModel.Current.SceneChanger.FadeIn();
                        CreateCPItems(null);
                    }
                    else
                    {
                        // Only exhibited products are sent to the store check; its answer arrives
                        // later as the CheckProductIds hook.
                        var productIds = new List<string>();
                        foreach (var cpProduct in result.CpProductMst)
                        {
                            if (!cpProduct.IsExhibition) continue;
                            productIds.Add(cpProduct.ProductId);
                        }

                        GameModel.Current.StoreController.CheckProducts(productIds);
                    }

                    if (!GameModel.Current.MobageMode)
                    {
                        GameModel.Current.SceneChanger.FadeIn();
                        // The first build passes a null filter, so every exhibited product gets a
                        // tile before the store replies.
                        CreateCPItems(null);

                        // view components visible == true when application
                        // is non-Mobage
                        SetViewComponents(true);
                    }

                    balloonMessage.Text = "[#24162A]" + TermDefinition.Instance.CPPurchaseMessage;

                    if (!GameModel.Current.MobageMode)
                    {
                        cautionButton.Hide(false);
                        cautionButton.SetInputDelegate(ShowCautionPanelButton);
                        cautionButton.Text = TermDefinition.Instance.NonSupportModelsNotification;
                    }

                    cpPurchaseNotes.Text = "[#FF3C3C]" + TermDefinition.Instance.CPPurchaseNotes;
                }
                else
                {
                    // case maintenance
                    GameModel.Current.SceneChanger.FadeIn();
                    SetViewComponents(false);
                    balloonMessage.Text = "[#FF3C3C]" + result.MaintenanceMessage;
                }
            });
    }

    /// <summary>
    /// Toggles the header, purchase notes and caution button together; when visible it also refills
    /// their texts and the caution tap handler.
    /// </summary>
    void SetViewComponents(bool isVisible)
    {
        Utility.SetActiveRecursively(headerMessage.gameObject, isVisible);

        Utility.SetActiveRecursively(cpPurchaseNotes.gameObject, isVisible);

        cautionButton.Hide(!isVisible);

        if (isVisible)
        {
            headerMessage.Text = "[#24162A]" + TermDefinition.Instance.SelectCPMessage;
            cautionButton.SetInputDelegate(ShowCautionPanelButton);
            cautionButton.Text = TermDefinition.Instance.NonSupportModelsNotification;
            cpPurchaseNotes.Text = "[#FF3C3C]" + TermDefinition.Instance.CPPurchaseNotes;
        }
    }

    private Task<GetCpProductMasterResponse> GetCPShoppingList()
    {
        // The device name is sent with the request; the task is started through GameModel and
        // returned so the caller can chain OnComplete.
        var task = GameModel.Current.Api.GetCpProductMasterAsync(SystemBinding.GetDeviceName());
        GameModel.Current.StartTask(task);
        return task;
    }

    /// <summary>
    /// A null productIds means no filter; otherwise a product also has to appear in the array. An
    /// empty array therefore creates no tiles.
    /// </summary>
    private void CreateCPItems(string[] productIds)
    {
        CpBuyButtonList.Clear();
        // Tiles form a grid three per row, 108 units apart horizontally, with rows 80 units lower.
        // Items 1–3 sit at x = -146, -38 and 70 with y = -10, and item 4 wraps to x = -146, y =
        // -90.
        var startPos = new Vector3(-146f, -10f, -1f);
        var pos = startPos;

        var row = 0;

        foreach (var cpProduct in GameModel.Current.CpCharger.CpProductlist)
        {
            if (!cpProduct.IsExhibition) continue;
            if (productIds != null)
            {
                var isExist = productIds.Any(x => x == cpProduct.ProductId);
                if (!isExist) continue;
            }

            var cp = Instantiate(cpItemPrefab) as GameObject;
            cp.transform.localPosition = pos;

            SetCPItemData(cp, cpProduct);

            pos.x += 108;
            // row counts 1 to 3 and is reset after each wrap, so every third tile starts a new
            // row.
            if (++row % 3 == 0)
            {
                pos.x = startPos.x;
                pos.y -= 80;
                row = 0;
            }

            CpBuyButtonList.Add(cp);
        }

        // Without a birthdate the age panel opens and the buttons keep their default state; once a
        // birthdate is stored, its Changed event runs the enable check.
        if(GameModel.Current.User.Birthdate.Data != null)
            UpdateCPBuyButtonsEnableState();
        else
            OpenAgeConfirmationPanel();
    }

    private void UpdateCPBuyButtonsEnableState()
    {
        var birthdate = GameModel.Current.User.Birthdate.Data;
        // No birthdate means no age is known, so the buttons are left unchanged.
        if (birthdate == null) return;

        var age = GetAge(birthdate.Value);
        var totalPurchaseAmount = GameModel.Current.User.TotalPurchaseAmount.Data;
        UpdateCPBuyButtonsEnableState(totalPurchaseAmount, age);
    }

    private void UpdateCPBuyButtonsEnableState(double totalPurchaseAmount, int age)
    {
        Debug.Log("cp = " + totalPurchaseAmount);
        Debug.Log("age = " + age);

        foreach(var cp in CpBuyButtonList)
        {
            var cpComponent = cp.GetComponent<ChargeCPItemView>();
            cpComponent.UpdateEnableState(totalPurchaseAmount, age);
        }
    }

    /// <summary>
    /// Takes the difference in years and subtracts one if this year's birthday has not come yet.
    /// Born on month 6, day 15, and checked 24 years later on month 6, day 14: 24 − 1 = 23.
    /// </summary>
    int GetAge(DateTime birthdate)
    {
        DateTime now = GameModel.Current.Now;

        int age = now.Year - birthdate.Year;
        if (now.Month < birthdate.Month || (now.Month == birthdate.Month && now.Day < birthdate.Day))
        {
            --age;
        }

        return age;
    }

    private void SetCPItemData(GameObject obj, CpProductMaster cpProduct)
    {
        var chargeItem = obj.GetComponent<ChargeCPItemView>();
        // The purchase button is created on first use; SetData writes its label, so the button has
        // to exist before SetData runs.
        if (chargeItem.Button == null)
        {
            chargeItem.CreateButton();
        }
        chargeItem.SetData(cpProduct);

        // The product is attached to the button, and OnPurchaseButton reads it back through Data.
        chargeItem.Button.data = cpProduct;
        chargeItem.Button.SetInputDelegate(OnPurchaseButton);
    }

    void BackToGame()
    {
        // Runs when the web view closes: it shows a notice, and closing it reloads the scene so
        // the list is fetched again.
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.ReloadChargeCPList,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                (f) =>
                {
                    GameModel.Current.CloseDialog();
                    GameModel.Current.SceneChanger.Reload();
                }));
    }

    private void OnBackButton(ref POINTER_INFO ptr)
    {
        // Only TAP events act; every other pointer event is ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Back();
        }
    }

    private void OnPurchaseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // If the target is not a UIButton or carries no CpProductMaster, the tap does nothing.
            var targetButton = ptr.targetObj as UIButton;
            if (targetButton != null)
            {
                var mst = targetButton.Data as CpProductMaster;
                if (mst != null)
                {
                    // The warning is formatted with the world name, and the no-refund notice is
                    // appended in red on a new line.
                    var notesMsg = string.Format(TermDefinition.Instance.CPWarningMessage, GameModel.Current.World.WorldName);
                    notesMsg += "\n" + "[#FF3C3C]" + TermDefinition.Instance.CPNoRefundMessage;

                    // Accept buys the product through Mobage or the store controller and then
                    // closes the dialog; Decline only closes it.
                    PopUpDialog(notesMsg, (e) =>
                    {
                        if (GameModel.Current.MobageMode)
                        {
                            MobageBuyCP(mst.ProductId);
                            GameModel.Current.CloseDialog();
                        }
                        else
                        {
                            GameModel.Current.StoreController.BuyCP(mst.ProductId);
                            GameModel.Current.CloseDialog();
                        }
                    }, OnTouchDecline);
                }
            }
        }
    }

    private void MobageBuyCP(string itemID)
    {
    }

    private void ShowCautionPanelButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            cautionPanel.BringIn();
        }
    }

    void OnrestoreButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Submit starts a store restore and shows the busy indicator; the IsNoRestoreItem hook
            // ends it.
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.ConfirmRestoreTransaction,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Submit,
                    (f) =>
                    {
                        GameModel.Current.StoreController.RestoreTransaction();
                        GameModel.Current.CloseDialog();
                        GameModel.Current.IndicatorController.BeginIndicator();
                    }),
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back,
                    (f) =>
                    {
                        GameModel.Current.CloseDialog();
                    }),
                    size: CommonDialogWindow.DialogSize.Wide);
        }
    }

    public void HideCautionPanelButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            cautionPanel.Dismiss();
        }
    }

    private void UserPointUpdated(UserPoint userPoint)
    {
        possessionCP.Text = TermDefinition.Instance.CurrentCP + ": " + userPoint.Cp.ToString();
    }

    /// <summary>
    /// Dispatches native hook messages by name; names not listed here are ignored.
    /// </summary>
    void HookReceived(string _HookMethodName, string _value)
    {
        if (_HookMethodName == "WebViewClose")
        {
            BackToGame();
        }

        else if (_HookMethodName == "CheckProductIds")
        {
            // success to get storeinfo
            GameModel.Current.SceneChanger.FadeIn();

            // _value is a comma-separated ID list with empty entries removed, so "a,,b," gives
            // ["a", "b"].
            var validProductIds = _value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Availability is judged from the whole master list, not from the IDs the store
            // returned.
            var isAvaliableCP = GameModel.Current.CpCharger.CpProductlist.Any(x => x.IsExhibition == true);

            SetViewComponents(isAvaliableCP);

            if (!isAvaliableCP)
            {
                balloonMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.NotAvaliableForSaleInChargeCp;
                return;
            }

            // An empty store answer shows an error dialog, but the rebuild below still runs and
            // then creates no tiles.
            if (validProductIds.Count() == 0)
            {
                // When the itemID retrieval fails
                GameModel.Current.ShowDialog(TermDefinition.Instance.ProductIdCouldNotBeRetrievedMessage, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                    (f) =>
                    {
                        GameModel.Current.CloseDialog();
                    }));
            }

            // create CP Items
            CreateCPItems(validProductIds);
        }

        else if (_HookMethodName == "IsNoRestoreItem")
        {
            // Ends the indicator that the restore Submit button started.
            GameModel.Current.IndicatorController.EndIndicator();

            GameModel.Current.ShowDialog(
                TermDefinition.Instance.NoRestoreItem,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                    (f) =>
                    {
                        GameModel.Current.CloseDialog();
                    }));
        }
    }

    void OpenAgeConfirmationPanel()
    {
        ageConfirmationPanel.Open();
    }

    /// <summary>
    /// A call made while a dialog from here is still open is ignored. The flag is cleared before
    /// the callback runs, and the callback has to close the dialog itself.
    /// </summary>
    void PopUpDialog(string message, System.Action<string> accept, System.Action<string> decline)
    {
        if (!isPopUp)
        {
            isPopUp = true;
            GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,
                    (x) =>
                    {
                        isPopUp = false;
                        accept(x);
                    }),
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,
                    (x) =>
                    {
                        isPopUp = false;
                        decline(x);
                    }),
                    size: CommonDialogWindow.DialogSize.Small);

        }
    }

    /// <summary>
    /// Decline handler for purchase confirmation; it only closes the dialog.
    /// </summary>
    void OnTouchDecline(string data)
    {
        GameModel.Current.CloseDialog();
    }
}
