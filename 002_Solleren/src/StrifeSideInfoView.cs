/*
 * Builds and refreshes the side panel that shows the strife matching time and personal rate, plus
 * a cancel-entry button while the player is in entry. Initialize must run first: it stores the
 * controller and reads the user info that the rate column uses. Each UpdateView refreshes both
 * columns, creating them from the same prefab on first use. While in entry, it restarts a
 * once-per-second countdown that rewrites the matching time until the model says matching time is
 * over.
 */
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;
using System;
using System.Collections;
using UnityEngine;

public class StrifeSideInfoView : MonoBehaviour {
    [SerializeField] private GameObject strifeColumnItemPrefab;
    [SerializeField] private GameObject removeEntryButtonPrefab;

    private StrifeColumnItem matchingColumn;
    private StrifeColumnItem rateColumn;
    private CommonUIButton removeEntryButton;

    /// <summary>
    /// These local positions stack the two columns and the button vertically, all at the same small
    /// negative z.
    /// </summary>
    private readonly Vector3 matchingColumnPos = new Vector3(0f, 80f, -0.1f);
    private readonly Vector3 rateColumnPos = new Vector3(0f, 22f, -0.1f);
    private readonly Vector3 removeEntryButtonPos = new Vector3(0f, -31f, -0.1f);
    private readonly float removeEntryButtonWidth = 110f;
    private readonly float removeEntryButtonHeight = 55f;

    private StrifeInformationController controller;
    private StrifeUserInfo strifeUserInfo;

    public void Initialize(StrifeInformationController controller) {
        this.controller = controller;
        strifeUserInfo = controller.GetStrifeUserInfo();
        UpdateView();
    }

    public void UpdateView() {
        // Stops any earlier countdown so that repeated updates don't leave two countdowns writing
        // the same column.
        StopAllCoroutines();
        SetMatchingColumn();
        SetRateColumn();
        if (GameModel.Current.Strife.StrifeState == StrifeModel.StrifeStates.InEntry) {
            if (removeEntryButton == null) {
                // Created lazily on the first InEntry update; later updates only show or hide
                // it.
                removeEntryButton = Utility.InstantiateGetComponent<CommonUIButton>(gameObject, removeEntryButtonPrefab);
                removeEntryButton.Text = TermDefinition.Instance.DuelCancelButton;
                removeEntryButton.transform.localPosition = removeEntryButtonPos;
                removeEntryButton.SetSize(removeEntryButtonWidth, removeEntryButtonHeight);
            }
            Utility.SetActiveRecursively(removeEntryButton.gameObject, true);
            // Delegate is set again on each update while in InEntry.
            removeEntryButton.SetInputDelegate(OnRemoveEntryButton);

            StartCoroutine(MatchingTimeCountDown());
        } else if (removeEntryButton != null) {
            Utility.SetActiveRecursively(removeEntryButton.gameObject, false);
        }
    }

    private void SetMatchingColumn() {
        if (matchingColumn == null) {
            matchingColumn = Utility.InstantiateGetComponent<StrifeColumnItem>(gameObject, strifeColumnItemPrefab);
            matchingColumn.transform.localPosition = matchingColumnPos;
        }
        // Before entry the column shows the none-time term; in any other state it shows the
        // controller's remaining matching time.
        var matchingTime = GameModel.Current.Strife.StrifeState != StrifeModel.StrifeStates.BeforeEntry ? Constants.GetTimeSpanString(controller.GetMatchingRemainingTime()) : TermDefinition.Instance.NoneTime;
        matchingColumn.SetParams(TermDefinition.Instance.StrifeToMatching, matchingTime);
    }

    private void SetRateColumn() {
        if (rateColumn == null) {
            rateColumn = Utility.InstantiateGetComponent<StrifeColumnItem>(gameObject, strifeColumnItemPrefab);
            rateColumn.transform.localPosition = rateColumnPos;
        }
        // A rate without a value is shown as the hyphen term.
        var rate = strifeUserInfo.Rate.HasValue ? strifeUserInfo.Rate.ToString() : TermDefinition.Instance.Hyphen;
        rateColumn.SetParams(TermDefinition.Instance.StrifePersonalRate, rate);
    }

    private IEnumerator MatchingTimeCountDown() {
        // The condition is checked before each write, so if matching time is already over when
        // started, the column keeps the value SetMatchingColumn gave it.
        while (GameModel.Current.Strife.IsMatchingTime()) {
            DisplayMatchingTime();
            yield return new WaitForSeconds(1f);
        }
    }

    private void DisplayMatchingTime() {
        matchingColumn.Time = Constants.GetTimeSpanString(controller.GetMatchingRemainingTime());
    }

    private DateTime? ParseDateTime(string str) {
        return str != null ? DateTime.Parse(str) : (DateTime?)null;
    }

    private void OnRemoveEntryButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            // Only a tap dissolves the entry; other pointer events are ignored.
            controller.DissolveStrife();
        }
    }
}
