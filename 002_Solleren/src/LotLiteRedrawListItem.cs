/*
 * A list row holding the redraw, sell-and-redraw, sell-common-only-and-redraw and check-all
 * buttons. Initialize must run before any tap, because it sets the labels, wires each button's tap
 * handler and stores the callbacks that those handlers forward to. The check-all state lives here:
 * each tap flips it and passes it to the owner's callback. SetCheckButtonState lets the owner
 * overwrite that state and relabel the button.
 */
using UnityEngine;

public class LotLiteRedrawListItem : MonoBehaviour
{
    [SerializeField]
    private CommonUIButton redrawButton;
    [SerializeField]
    private CommonUIButton sellAndRedrawButton;
    [SerializeField]
    private CommonUIButton sellCommonOnlyAndRedrawButton;
    [SerializeField]
    private CommonUIButton checkAllButton;
    [SerializeField]
    private SpriteText checkAllMessage;

    private System.Action OnRedrawActtion;
    private System.Action<bool> OnSellRedrawAction;
    private System.Action<bool> OnCheckAllAction;
    /// <summary>
    /// When false the button label is CheckAll, and when true SetCheckButtonState shows CheckFree.
    /// </summary>
    private bool isAllCheck = false;

	public void Initialize(string redrawButtonLabel, bool useOnlyButton, System.Action onRedrawBtn, System.Action<bool> onSellRedrawBtn, System.Action<bool> onCheckAllBtn)
    {
        this.checkAllMessage.Text = TermDefinition.Instance.CheckAllMessage;
        this.checkAllButton.Text = TermDefinition.Instance.CheckAll;
        this.sellAndRedrawButton.Text = TermDefinition.Instance.SellRedraw;
        this.sellCommonOnlyAndRedrawButton.Text = TermDefinition.Instance.SellCommonOnlyRedraw;
        this.redrawButton.Text = redrawButtonLabel;
        this.redrawButton.SetInputDelegate(this.OnReDrawButton);
        this.checkAllButton.SetInputDelegate(this.OnCheckAllButton);
        this.sellAndRedrawButton.SetInputDelegate(this.OnSellRedrawButton);
        this.sellCommonOnlyAndRedrawButton.SetInputDelegate(this.OnSellCommonOnlyRedrawButton);
        // The common-only button and its children are active only when useOnlyButton is true.
        Utility.SetActiveRecursively(this.sellCommonOnlyAndRedrawButton.gameObject, useOnlyButton);
        this.OnRedrawActtion = onRedrawBtn;
        this.OnSellRedrawAction = onSellRedrawBtn;
        this.OnCheckAllAction = onCheckAllBtn;
	}

    public void SetCheckButtonState(bool isCheck) 
    {
        this.isAllCheck = isCheck;
        if (isCheck == false) 
        {
            this.checkAllButton.Text = TermDefinition.Instance.CheckAll;
        } 
        else 
        {
            this.checkAllButton.Text = TermDefinition.Instance.CheckFree;
        }
    }

    private void OnReDrawButton(ref POINTER_INFO ptr)
    {
        // Only taps act, and other pointer events are ignored. A null callback makes the tap do
        // nothing.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if(this.OnRedrawActtion != null) this.OnRedrawActtion();
        }
    }

    private void OnSellRedrawButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Both sell buttons share one callback. This button passes false, and the common-only
            // button passes true.
            if (this.OnSellRedrawAction != null) this.OnSellRedrawAction(false);
        }
    }

    private void OnSellCommonOnlyRedrawButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (this.OnSellRedrawAction != null) this.OnSellRedrawAction(true);
        }
    }

    private void OnCheckAllButton(ref POINTER_INFO ptr) 
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) 
        {
            // The state flips before the callback runs, so the callback receives the new value.
            // For example, false becomes true and true is passed.
            this.isAllCheck = !this.isAllCheck;
            if (this.OnCheckAllAction != null) this.OnCheckAllAction(this.isAllCheck);
        }
    }
}
