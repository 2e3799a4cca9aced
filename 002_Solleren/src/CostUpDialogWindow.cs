/*
 * Shows a dialog with one row per deck cost slot of the user. Each row has buttons to buy the
 * short or long cost-up charge item, plus its expiry text. SetDialogData is the entry point: it
 * stores the callbacks, fills the headings, builds the rows through UpdateCostUpDialog and then
 * enables each row's buttons according to whether the item is on sale. Each button carries its
 * ButtonStruct in data, and OnInput calls its Func. The buy path runs through a purchase
 * confirmation and PurchaseAddCost, then rebuilds the rows with the new cost limit, calls the
 * completion callback and shows a success dialog.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;


public class CostUpDialogWindow : MonoBehaviour
{
    /// <summary>
    /// The first row sits at local y 72 and each following row 42 lower, giving rows at 72, 30 and
    /// -12.
    /// </summary>
    private const float startPosY = 72f;

    private const float offsetY = 42f;

    [SerializeField]
    private CommonPanelBackground background;

    public class CostUpStruct
    {
        public string slotName;
        public string LimitDate;
        public CommonDialogWindow.ButtonStruct costShort;
        public CommonDialogWindow.ButtonStruct costLong;

        public CostUpStruct(string slotName, string LimitDate, CommonDialogWindow.ButtonStruct costShort, CommonDialogWindow.ButtonStruct costLong)
        {
            this.slotName = slotName;
            this.LimitDate = LimitDate;
            this.costShort = costShort;
            this.costLong = costLong;
        }
    }

    [SerializeField]
    private GameObject costComponentPrefab;

    [SerializeField]
    private SpriteText CpText;

    [SerializeField]
    private SpriteText DeckCostText;

    [SerializeField]
    private SpriteText Head01Text;

    [SerializeField]
    private SpriteText Head02Text;

    [SerializeField]
    private SpriteText Head03Text;

    [SerializeField]
    private SpriteText WarningMessageText;

    private UIPanelManager panelManager;

    private List<GameObject> _componentList;

    private System.Action _closeFunc;

    private System.Action<int> _completeFunc;

    private void Awake()
    {
        // Requires an object named PanelManager in the scene; its Dismiss closes this dialog.
        panelManager = GameObject.Find("PanelManager").GetComponent<UIPanelManager>();
    }

    private void Initialize()
    {
        // The bracketed prefixes are inline SpriteText colour tags.
        this.Head01Text.Text = "[#24162A]" + TermDefinition.Instance.CostUpDialogHead01;
        this.Head02Text.Text = "[#24162A]" + TermDefinition.Instance.CostUpDialogHead02;
        this.Head03Text.Text = "[#24162A]" + TermDefinition.Instance.CostUpDialogHead03;
        this.WarningMessageText.Text = "[#FF3C3C]" + TermDefinition.Instance.CostUpDialogWarningText;
        this.DeckCostText.Text = string.Empty;
        this.CpText.Text = string.Empty;
    }

    private void DestroyCostComponent()
    {
        if (_componentList != null)
        {
            foreach (GameObject comp in _componentList)
            {
                Destroy(comp);
            }
        }
        // Cleared so that GetComponent and SetButtuonEnable only reach rows from the latest build.
        _componentList = null;
    }

    private GameObject GetComponent(int index)
    {
        if (index >= _componentList.Count)
        {
            return null;
        }
        return _componentList[index];
    }

    public void SetDialogData(int deckCost, CommonDialogWindow.ButtonStruct back, System.Action closeFunc, System.Action<int> completeFunc)
    {
        var panel = gameObject.GetComponent<UIBistateInteractivePanel>();
        Utility.SetActiveRecursively(panel.gameObject, true);
        _closeFunc = closeFunc;
        _completeFunc = completeFunc;
        this.Initialize();

        this.UpdateCostUpDialog(deckCost);

        var costMaster1 = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT);
        var costMaster2 = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_LONG);

        // The list is built again only to count rows. It yields as many rows as UpdateCostUpDialog
        // made, because both read the same user status.
        var structList = this.CreateCostUpStructList();

        for (int i = 0; i < structList.Count; i++)
        {
            // A button is enabled only when its charge master exists and is marked IsSold.
            SetCostShortButtonEnable(i, costMaster1 != null && costMaster1.IsSold);
            SetCostLongButtuonEnable(i, costMaster2 != null && costMaster2.IsSold);
        }
    }

    private void OnInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // data holds the ButtonStruct stored on this button in UpdateCostUpDialog, and its
            // Func receives its own Data.
            var costData = (CommonDialogWindow.ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data;
            costData.Func(costData.Data);
        }
    }

    public void UpdateCostUpDialog(int deckCost)
    {
        // Old rows are destroyed first, so repeated calls, such as the one after a purchase, do
        // not stack rows.
        DestroyCostComponent();

        this.background.Title = TermDefinition.Instance.CostUpMessage;

        var bufCost = GameModel.Current.User.GetUpDeckCost();
        var bufString = bufCost > 0 ? "[#FF3C3C]" : string.Empty;

        // The format receives the base cost (deckCost minus the bought extra), a colour tag only
        // when extra cost exists, and the extra cost. For deckCost 30 and extra 5 it receives 25,
        // the tag and 5.
        this.DeckCostText.Text = "[#24162A]" + string.Format(TermDefinition.Instance.CostUpDialogDeckCostText, (deckCost - bufCost), bufString, bufCost);

        this.CpText.Text = string.Format("{0:s} : {1:d}", TermDefinition.Instance.CurrentCP, GameModel.Current.User.UserPoint.Cp);

        this._componentList = new List<GameObject>();
        float posy = CostUpDialogWindow.startPosY;

        var structList = this.CreateCostUpStructList();

        foreach (CostUpDialogWindow.CostUpStruct dat in structList)
        {
            GameObject comp = Instantiate(this.costComponentPrefab) as GameObject;
            _componentList.Add(comp);
            comp.transform.parent = this.transform;
            comp.transform.localPosition = new Vector3(0, posy, -0.1f);
            posy -= CostUpDialogWindow.offsetY;

            UIButton button = comp.transform.FindChild("CostShortButton").GetComponent<UIButton>();
            button.SetInputDelegate(OnInput);
            button.Text = dat.costShort.Text;
            button.data = dat.costShort;

            button = comp.transform.FindChild("CostLongButton").GetComponent<UIButton>();
            button.SetInputDelegate(OnInput);
            button.Text = dat.costLong.Text;
            button.data = dat.costLong;

            SpriteText slotText = comp.transform.FindChild("CostText").GetComponent<SpriteText>();
            slotText.Text = dat.slotName;

            SpriteText date = comp.transform.FindChild("CostDateText").GetComponent<SpriteText>();
            date.Text = dat.LimitDate;
        }

        // SetInputDelegate replaces the handler, so each rebuild leaves exactly one close handler.
        background.CloseButton.SetInputDelegate(this.CloseCostUpDialog);
    }

    private void CloseCostUpDialog(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            panelManager.Dismiss();
            if (this._closeFunc != null)
            {
                this._closeFunc();
            }
        }
    }

    private void SetCostShortButtonEnable(int index, bool state)
    {
        SetButtuonEnable(index, "CostShortButton", state);
    }

    private void SetCostLongButtuonEnable(int index, bool state)
    {
        SetButtuonEnable(index, "CostLongButton", state);
    }

    private void SetButtuonEnable(int index, string name, bool state)
    {
        var comp = this.GetComponent(index);
        // comp is null past the last row, so index must come from the same row list.
        UIButton button = comp.transform.FindChild(name).GetComponent<UIButton>();
        button.controlIsEnabled = state;
    }

    private List<CostUpStruct> CreateCostUpStructList()
    {
        var structList = new List<CostUpStruct>();
        var statusList = GameModel.Current.User.UpDeckCostStatus;
        int i = 0;
        // With no status list, a single row for slot 0 with no status is shown.
        if (statusList == null)
        {
            structList.Add(this.GetCostUpStruct(0, null));
        }
        else
        {
            foreach (var status in statusList)
            {
                if (status != null)
                {
                    // Each non-null status gets a row numbered by its position in the list, so
                    // gaps keep their slot numbers.
                    structList.Add(this.GetCostUpStruct(i, status));
                }
                i++;
            }
            i = 0;
            // statusListにnullが含まれていた場合は文言表示用に一つ追加する
            if (structList.Count != statusList.Count)
            {
                // For statuses [A, null, B, null], the rows are slots 0 and 2, followed by one row
                // for slot 1, the first null; the second null gets no row.
                foreach(var status in statusList)
                {
                    if (status == null)
                    {
                        structList.Add(this.GetCostUpStruct(i, status));
                        break;
                    }
                    i++;
                }
            }
        }
        return structList;
    }

    private CostUpStruct GetCostUpStruct(int index, ChargeStatus chargeStatus)
    {
        var item1 = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT);
        var item2 = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_LONG);

        // Without a status, the date column shows the invalid-cost text instead of an expiry date.
        var dateString = TermDefinition.Instance.InvalidAddCost;
        if (chargeStatus != null)
        {
            dateString = GameModel.Current.ParseDate(chargeStatus.ValidDate, false);
        }

        // The label uses index + 1, so the first slot reads "1:". Each button's text is the item's
        // valid days and price in the PurchaseChargeItem format, or empty when that master is
        // missing.
        CostUpStruct comp = new CostUpStruct(
            (index + 1) + ":" + item1.ChargeItemName,
            dateString,
            new CommonDialogWindow.ButtonStruct(item1 != null ? string.Format(TermDefinition.Instance.PurchaseChargeItem, item1.ValidDays, item1.Price) : string.Empty,
                                                this.GetPaymentCostItemFunc(index, chargeStatus, item1), null),
            new CommonDialogWindow.ButtonStruct(item2 != null ? string.Format(TermDefinition.Instance.PurchaseChargeItem, item2.ValidDays, item2.Price) : string.Empty,
                                                this.GetPaymentCostItemFunc(index, chargeStatus, item2), null));
        return comp;
    }

    private System.Action<string> GetPaymentCostItemFunc(int index, ChargeStatus chargeStatus, ChargeItemMaster chargeMaster)
    {
        var itemId = (ChargeItemMaster.ItemId)chargeMaster.ChargeItemId;
        // The string argument passed in from ButtonStruct is ignored; the closure keeps the slot
        // index, the status and the master.
        return r =>
        {
            // The confirmation shows the current expiry, or an empty string when there is no
            // status. Only on confirm is the purchase run and this panel revealed again.
            GameModel.Current.ShopConfirmPurchasePopup(chargeMaster, chargeStatus != null ? chargeStatus.ValidDate : string.Empty, ()=>
            {
                ExecPaymentCostItem(index, itemId, chargeMaster);
                gameObject.GetComponent<UIBistateInteractivePanel>().Reveal();
            });
        };
    }

    private void ExecPaymentCostItem(int index, ChargeItemMaster.ItemId chargeItemId, ChargeItemMaster chargeMaster)
    {
        GameModel.Current.CloseDialog();
        // The slot number sent with the purchase is one-based, index + 1.
        GameModel.Current.Card.PurchaseAddCost(index + 1, chargeItemId, res =>
        {
            // The new cost limit is taken from the first village in the returned user info and
            // feeds both the rebuild and the completion callback.
            var bufCost = (int)res.LoginUserInfo.Village.First().CardCostLimit;
            UpdateCostUpDialog(bufCost);
            if (this._completeFunc != null)
            {
                this._completeFunc(bufCost);
            }
            GameModel.Current.ShowDialog(
                string.Format(TermDefinition.Instance.PurchaseChargeItemCompleted, chargeMaster.ChargeItemName, chargeMaster.Price),
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, r => GameModel.Current.CloseDialog(), null), null);
        });
    }
}
