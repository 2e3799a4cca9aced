/*
 * Sets up the entry-phase screen, which holds a side-info child and a card-deck child created from
 * prefabs under this object. Initialize stores the controller before building the children,
 * because the side-info child is initialized with it. The deck child is filled asynchronously once
 * the strife model returns the cards available for deck building.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// 戦姫の準備画面
/// </summary>
public class StrifeInEntryView : MonoBehaviour
{
    [SerializeField]
    GameObject strifeSideInfoViewPrefab;
    StrifeInformationController controller;
    StrifeSideInfoView strifeSideInfoView;
    readonly Vector3 strifeSideInfoViewPos = new Vector3(177.5f, 20f, -0.1f);

    [SerializeField]
    GameObject strifeCardDeckViewPrefab;
    StrifeCardDeckView strifeCardDeckView;
    readonly Vector3 strifeCardDeckViewPos = new Vector3(-52f, 44f, -0.1f);

    public void Initialize(StrifeInformationController controller)
    {
        this.controller = controller;
        InitCardDeckView();
        InitSideInfoView();
    }

    void InitSideInfoView()
    {
        if (strifeSideInfoView == null)
        {
            strifeSideInfoView = Utility.InstantiateGetComponent<StrifeSideInfoView>(gameObject, strifeSideInfoViewPrefab);
            strifeSideInfoView.transform.localPosition = strifeSideInfoViewPos;
        }
        strifeSideInfoView.Initialize(controller);
    }

    void InitCardDeckView()
    {
        if (strifeCardDeckView == null)
        {
            strifeCardDeckView = Utility.InstantiateGetComponent<StrifeCardDeckView>(gameObject, strifeCardDeckViewPrefab);
            strifeCardDeckView.transform.localPosition = strifeCardDeckViewPos;
        }
        // The deck child's Initialize runs only when this callback fires, so if UpdateView runs
        // before then, the deck child is updated before being initialized.
        GameModel.Current.Strife.GetCardsToBuildDeck(model =>
        {
            strifeCardDeckView.Initialize(model);
        });
    }

    public void UpdateView()
    {
        strifeCardDeckView.UpdateView();
        strifeSideInfoView.UpdateView();
    }
}
