/*
 * Shows what one unit is doing, meaning its move type plus the remaining time when it has a queued
 * battle, and offers the action button that fits that move. Initialize points both buttons at one
 * tap handler and subscribes to the card model's unit set. Each unit update either refreshes the
 * panel from the new copy of the shown unit or hides the panel. SetData decides visibility and
 * button layout, and restarts a per-frame coroutine that rebuilds the label. Taps open a
 * confirmation dialog whose accept action calls the card model to cancel a battle, return
 * reinforcements or buy an instant return.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DispatchInformation : EventDrivenBehavior
{
    [SerializeField]
    private UIButton operationButton;
    [SerializeField]
    private UIButton purchaseOperationButton;
    [SerializeField]
    private SpriteText spriteText;

    /// <summary>
    /// The unit being shown, or null while the panel is hidden; the coroutine and every dialog read
    /// its UnitId and MoveType.
    /// </summary>
    private Unit currentUnit;

    private CardModelBase cardModelBase;

    [SerializeField]
    private Vector3 textLocalPositionWithButton = new Vector3(0f, 18f, -0.1f);
    [SerializeField]
    private Vector3 textLocalPositionWithoutButton = new Vector3(0f, 0f, -0.1f);

    /// <summary>
    /// Must run before SetData, because the update coroutine and the dialogs read cardModelBase.
    /// </summary>
    public void Initialize(CardModelBase cardModel)
    {
        this.cardModelBase = cardModel;
        this.operationButton.SetInputDelegate(new EZInputDelegate(this.OnOperationButton));
        this.purchaseOperationButton.SetInputDelegate(new EZInputDelegate(this.OnOperationButton));
        cardModel.Units.Updated += this.OnUnitUpdated;
        // Registers an action that detaches OnUnitUpdated from this same unit set, pairing with
        // the subscription on the line above.
        this.AddDisposable<UnitSet>(cardModel.Units, units =>
        {
            units.Updated -= this.OnUnitUpdated;
        });
        // Tints the first child sprite white at 40% alpha.
        base.GetComponentInChildren<SimpleSprite>().gameObject.renderer.material.SetColor("_TintColor", new Color(1f, 1f, 1f, 0.4f));
    }

    private void OnUnitUpdated(EntitySet<Unit>.EntitySetUpdateType type, IEnumerable<Unit> units)
    {
        // Updates that arrive while the panel is inactive are dropped, and currentUnit keeps
        // whatever SetData last stored.
        if (!Utility.IsActiveInHierarchy(base.gameObject))
        {
            return;
        }
        // The shown unit is matched by UnitId because the update may carry a new instance. If it
        // is found, the panel refreshes from that instance. If no unit is shown, or the update
        // does not contain the shown unit, SetData(null) hides the panel.
        if (this.currentUnit != null)
        {
            foreach (Unit unit in units)
            {
                if (unit != null && unit.UnitId == this.currentUnit.UnitId)
                {
                    this.SetData(unit);
                    return;
                }
            }
        }
        this.SetData(null);
    }

    public void SetData(Unit unit)
    {
        // Stopping coroutines first keeps a single UpdateInformation loop running even when
        // SetData is called repeatedly.
        base.StopAllCoroutines();
        this.currentUnit = unit;
        // MoveType 0 is treated like no unit: the panel hides and no coroutine starts, so the loop
        // never reads a null unit.
        if (this.currentUnit == null || this.currentUnit.MoveType == 0)
        {
            Utility.SetActive(base.gameObject, false);
            return;
        }
        Utility.SetActive(base.gameObject, true);
        base.StartCoroutine(this.UpdateInformation());
        // Recallable moves get the plain button labelled Return, and UnitReturn gets the purchase
        // button. Every other move shows no button, and the text drops to the button-less
        // position.
        switch ((UnitSet.MoveType)this.currentUnit.MoveType)
        {
            case UnitSet.MoveType.ReInforcement:
            case UnitSet.MoveType.Attack:
            case UnitSet.MoveType.StayOther:
            case UnitSet.MoveType.WarReInforcement:
            case UnitSet.MoveType.WarAttack:
            case UnitSet.MoveType.WarStayOther:
                Utility.SetActiveRecursively(this.operationButton.gameObject, true);
                Utility.SetActiveRecursively(this.purchaseOperationButton.gameObject, false);
                this.operationButton.Text = TermDefinition.Instance.Return;
                this.spriteText.transform.localPosition = this.textLocalPositionWithButton;
                break;
            case UnitSet.MoveType.UnitReturn:
                Utility.SetActiveRecursively(this.operationButton.gameObject, false);
                Utility.SetActiveRecursively(this.purchaseOperationButton.gameObject, true);
                this.purchaseOperationButton.Text = TermDefinition.Instance.ReturnTroopsNow;
                this.spriteText.transform.localPosition = this.textLocalPositionWithButton;
                break;
            default:
                Utility.SetActiveRecursively(this.operationButton.gameObject, false);
                Utility.SetActiveRecursively(this.purchaseOperationButton.gameObject, false);
                this.spriteText.transform.localPosition = this.textLocalPositionWithoutButton;
                break;
        }
    }

    /// <summary>
    /// Rebuilds the label each frame until stopped, as "&lt;move label&gt; (&lt;RemainingTime&gt;
    /// &lt;time&gt;)". The queue is looked up on every pass, so the time part appears or vanishes
    /// as the battle queue changes.
    /// </summary>
    private IEnumerator UpdateInformation()
    {
        while (true)
        {
            QueueBattle queue = this.cardModelBase.BattleQueue.GetByUnitID(this.currentUnit.UnitId);
            string text = MoveTypeLabel.GetMoveTypeString((UnitSet.MoveType)this.currentUnit.MoveType);
            if (queue != null)
            {
                text = text + " (" + TermDefinition.Instance.RemainingTime + " " + queue.GetRemainingTimeString(GameModel.Current.Now) + ")";
            }
            this.spriteText.Text = text;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Only taps act; the move type picks the dialog, and move types not listed do nothing.
    /// </summary>
    private void OnOperationButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        switch ((UnitSet.MoveType)this.currentUnit.MoveType)
        {
            case UnitSet.MoveType.ReInforcement:
            case UnitSet.MoveType.Attack:
            case UnitSet.MoveType.WarReInforcement:
            case UnitSet.MoveType.WarAttack:
                this.ShowCancelBattleQueueConfirmDialog();
                break;
            case UnitSet.MoveType.UnitReturn:
            case UnitSet.MoveType.WarUnitReturn:
                this.ShowUnitReturnNowConfirmDialog();
                break;
            case UnitSet.MoveType.StayOther:
            case UnitSet.MoveType.WarStayOther:
                this.ShowReturnReinforceConfirmDialog();
                break;
        }
    }

    /// <summary>
    /// Accept calls ReturnReinforce with the shown unit's id and then closes; Decline only closes.
    /// </summary>
    private void ShowReturnReinforceConfirmDialog()
    {
        string message = TermDefinition.Instance.UnitReturnConfirmMessage;
        GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, s =>
        {
            this.cardModelBase.ReturnReinforce(this.currentUnit.UnitId);
            GameModel.Current.CloseDialog();
        }, null), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s =>
        {
            GameModel.Current.CloseDialog();
        }, null));
    }

    private void ShowUnitReturnNowConfirmDialog()
    {
        // Waits for the charge item masters to load before reading the immediate-return item; if
        // that item is not on sale, nothing is shown.
        GameModel.Current.Master.AwaitChargeItems().OnComplete((Task t) =>
        {
            ChargeItemMaster chargeMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_IMMEDIATE_RETURN);
            if (!chargeMaster.IsSold)
            {
                return;
            }
            // With enough CP the confirmation is formatted with the price and the current CP;
            // otherwise the shop's not-enough-CP popup opens with the price.
            if (GameModel.Current.User.UserPoint.Cp >= chargeMaster.Price)
            {
                string message = string.Format(TermDefinition.Instance.ReturnTroopsNowConfirmation, chargeMaster.Price, GameModel.Current.User.UserPoint.Cp);
                GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, s =>
                {
                    // The queue is looked up again when Accept is pressed. If the unit has no
                    // queue by then, the dialog just closes without calling ReturnTroopsNow.
                    QueueBattle queue = this.cardModelBase.BattleQueue.GetByUnitID(this.currentUnit.UnitId);
                    if (queue != null)
                    {
                        this.cardModelBase.ReturnTroopsNow(queue.QueueId);
                    }
                    GameModel.Current.CloseDialog();
                }, null), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s =>
                {
                    GameModel.Current.CloseDialog();
                }, null));
            }
            else
            {
                GameModel.Current.ShopNotEnoughCPPopup(chargeMaster.Price);
            }
        });
    }

    private void ShowCancelBattleQueueConfirmDialog()
    {
        // Without a queued battle no dialog opens. The remaining time in the message is a snapshot
        // taken at opening, and Accept cancels the captured queue's id.
        QueueBattle queueItem = this.cardModelBase.BattleQueue.GetByUnitID(this.currentUnit.UnitId);
        if (queueItem == null)
        {
            return;
        }
        string message = TermDefinition.Instance.CancelBattleOrNot + "\n" + TermDefinition.Instance.RemainingTime + " " + queueItem.GetRemainingTimeString(GameModel.Current.Now);
        GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, s =>
        {
            this.cardModelBase.CancelQueueBattle(queueItem.QueueId);
            GameModel.Current.CloseDialog();
        }, null), new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s =>
        {
            GameModel.Current.CloseDialog();
        }, null));
    }
}
