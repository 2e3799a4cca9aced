/*
 * Builds the preparation-phase screen with the same layout as the pre-start screen: match-info at
 * y 23 and time at y 100.5 under this object. Initialize creates each child once, initializes the
 * match-info child and refreshes both. It must run before UpdateView, because Display uses both
 * children unchecked.
 */
using UnityEngine;

/// <summary>
/// 準備中のビュー
/// </summary>
public class StrifePreparationView : MonoBehaviour
{
    [SerializeField]
    GameObject matchInfoViewPrefab;
    StrifeMatchInfoView matchInfoView;
    readonly Vector3 matchInfoPos = new Vector3(0, 23, -1);

    [SerializeField]
    GameObject timeViewPrefab;
    StrifeTimeView timeView;
    readonly Vector3 timeViewPos = new Vector3(0, 100.5f, -1);

    public void Initialize()
    {
        InitMatchInfoView();
        InitTimeView();
        UpdateView();
    }

    void InitMatchInfoView()
    {
        if (matchInfoView == null)
        {
            matchInfoView = Utility.InstantiateGetComponent<StrifeMatchInfoView>(gameObject, matchInfoViewPrefab);
            matchInfoView.transform.localPosition = matchInfoPos;
        }
        matchInfoView.Initialize();
    }

    /// <summary>
    /// The time child is not initialized here; SetParams alone drives it.
    /// </summary>
    void InitTimeView()
    {
        if (timeView == null)
        {
            timeView = Utility.InstantiateGetComponent<StrifeTimeView>(gameObject, timeViewPrefab);
            timeView.transform.localPosition = timeViewPos;
        }
    }

    public void UpdateView()
    {
        Display();
    }

    void Display()
    {
        matchInfoView.SetParams();
        timeView.SetParams();
    }
}
