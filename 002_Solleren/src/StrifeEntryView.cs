/*
 * Entry panel of the strife info screen. It shows a hint text and an entry button only while the
 * strife is in BeforeEntry. A tap on the button opens the appointment dialog, which is created
 * from a prefab on the first tap. UpdateView first closes any open appointment dialog and then
 * shows or hides the button for the current state. The button is created once and reused across
 * Initialize calls.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class StrifeEntryView : MonoBehaviour
{
    [SerializeField]
    private GameObject strifeEntryAppointmentDialogPrefab;

    [SerializeField]
    private SpriteText informationText;

    [SerializeField]
    private GameObject entryButtonPrefab;

    private StrifeInformationController controller;
    private StrifeEntryAppointmentView strifeEntryAppointmentView;
    private CommonUIButton entryButton;

    private readonly Vector3 entryButtonPos = new Vector3(0f, -46f, -0.2f);
    private readonly float entryButtonWidth = 120f;
    private readonly float entryButtonHeight = 60f;

    public void Initialize(StrifeInformationController controller)
    {
        this.controller = controller;
        // The hint text is set only here, so UpdateView does not clear it when the state moves on.
        informationText.Text = GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.BeforeEntry ?
            TermDefinition.Instance.StrifeBeforeEntryComment : string.Empty;

        if (this.entryButton == null)
        {
            this.entryButton = Utility.InstantiateGetComponent<CommonUIButton>(this.gameObject, this.entryButtonPrefab);
            this.entryButton.transform.localPosition = this.entryButtonPos;
            this.entryButton.SetSize(this.entryButtonWidth, this.entryButtonHeight);
        }

        this.entryButton.Text = TermDefinition.Instance.DuelEntryButton;
        this.entryButton.SetInputDelegate(OnEntryButton);
        this.UpdateView();
    }

    public void UpdateView()
    {
        CloseAllView();
        Display();
    }

    private void CloseAllView()
    {
        if (strifeEntryAppointmentView != null)
        {
            strifeEntryAppointmentView.Close();
        }
    }

    private void Display()
    {
        var strifeState = GameModel.Current.Strife.StrifeState;
        switch (strifeState)
        {
            case StrifeModel.StrifeStates.BeforeEntry:
                Utility.SetActiveRecursively(this.entryButton.gameObject, true);
                break;

            default:
                Utility.SetActiveRecursively(this.entryButton.gameObject, false);
                break;
        }
    }

    private void OnEntryButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        if (strifeEntryAppointmentView == null)
        {
            strifeEntryAppointmentView = Utility.InstantiateGetComponent<StrifeEntryAppointmentView>(this.gameObject, strifeEntryAppointmentDialogPrefab);
        }
        // Initialize runs on every tap, after Open, because the dialog's Close empties its list,
        // so the rows are rebuilt each time the dialog is shown.
        strifeEntryAppointmentView.Open();
        strifeEntryAppointmentView.Initialize(controller);
    }
}
