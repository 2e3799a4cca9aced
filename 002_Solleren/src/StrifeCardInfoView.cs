/*
 * A panel with one button that, after a confirmation dialog, asks the controller to dissolve the
 * strife. Open and Close only toggle the panel's GameObject. Initialize must set the controller
 * before the button can be tapped.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class StrifeCardInfoView : MonoBehaviour
{
    [SerializeField]
    private CommonUIButton removeEntryButton;

    private StrifeInformationController controller;

    public void Initialize(StrifeInformationController controller)
    {
        this.controller = controller;
        removeEntryButton.Text = TermDefinition.Instance.DuelCancelButton;
        removeEntryButton.SetInputDelegate(OnRemoveEntryButton);
    }

    public void Open()
    {
        Utility.SetActive(this.gameObject, true);
    }

    public void Close()
    {
        Utility.SetActive(this.gameObject, false);
    }

    private void OnRemoveEntryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        // DissolveStrife runs only from the dialog's confirm callback.
        GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.StrifeDissolveDialogMessage, () => this.controller.DissolveStrife());
    }
}
