/*
 * Builds the pre-entry part of the strife info screen from two prefabs, a side info view and an
 * entry view. Each is instantiated once, placed at a fixed local position and given the same
 * controller. Initialize must run before UpdateView, because UpdateView dereferences both
 * children. Updates are forwarded to both children only while the strife is in BeforeEntry or
 * InEntry.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class StrifeBeforeEntryView : MonoBehaviour
{
    [SerializeField]
    private GameObject strifeSideInfoViewPrefab;

    [SerializeField]
    private GameObject strifeEntryViewPrefab;

    private StrifeInformationController controller;
    private StrifeEntryView strifeEntryView;
    private StrifeSideInfoView strifeSideInfoView;

    private readonly Vector3 strifeEntryViewPos = new Vector3(-52f, 44f, -0.1f);
    private readonly Vector3 strifeSideInfoViewPos = new Vector3(177.5f, 20f, -0.1f);

    public void Initialize(StrifeInformationController controller)
    {
        this.controller = controller;
        InitSideInfoView();
        InitEntryView();
        this.UpdateView();
    }

    private void InitSideInfoView()
    {
        // Instantiates only on the first call; repeated Initialize calls reuse the child and just
        // pass the controller again.
        if (this.strifeSideInfoView == null)
        {
            this.strifeSideInfoView = Utility.InstantiateGetComponent<StrifeSideInfoView>(this.gameObject, strifeSideInfoViewPrefab);
            this.strifeSideInfoView.transform.localPosition = this.strifeSideInfoViewPos;
        }

        this.strifeSideInfoView.Initialize(this.controller);
    }

    private void InitEntryView()
    {
        if (this.strifeEntryView == null)
        {
            this.strifeEntryView = Utility.InstantiateGetComponent<StrifeEntryView>(this.gameObject, strifeEntryViewPrefab);
            this.strifeEntryView.transform.localPosition = this.strifeEntryViewPos;
        }

        this.strifeEntryView.Initialize(controller);
    }

    public void UpdateView()
    {
        DisplayViewByStrifeState();
    }

    private void DisplayViewByStrifeState()
    {
        switch (GameModel.Current.Strife.StrifeState)
        {
            // Any other state falls through the switch with no update, so the children keep
            // whatever they last displayed.
            case StrifeModel.StrifeStates.BeforeEntry:
            case StrifeModel.StrifeStates.InEntry:
                this.strifeEntryView.UpdateView();
                this.strifeSideInfoView.UpdateView();
                break;
        }
    }
}
