/*
 * Shows two reward slots built from one prefab, the alliance-rank reward and the personal-score
 * reward, plus a button that goes to the present box scene. Initialize must run before SetParams,
 * because SetParams writes into the two item views that Initialize creates. The rewards themselves
 * are read from GameModel.Current.War.
 */
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarRewardView : MonoBehaviour
{
    [SerializeField]
    private UIButton displayPresentButton;
    [SerializeField]
    private GameObject rewardItemViewPrefab;

    protected StrifeRewardItemView teamRewardItemView;
    protected StrifeRewardItemView personalRewardItemView;
    /// <summary>
    /// These local positions place the two slots side by side under this object, the team slot left
    /// of the personal one, both at z -0.1.
    /// </summary>
    private readonly Vector3 teamRewardItemViewPos = new Vector3(-87.5f, 0f, -0.1f);
    private readonly Vector3 personalRewardItemViewPos = new Vector3(57.5f, 0f, -0.1f);
        
    public void Initialize()
    {
        displayPresentButton.Text = TermDefinition.Instance.WarDisplayPresent;
        displayPresentButton.SetInputDelegate(OnDisplayPresentButton);

        CreateRewardItemView();
    }

    private void CreateRewardItemView()
    {
        // The null checks make Initialize repeatable without stacking duplicate slots.
        if(teamRewardItemView == null)
        {
            teamRewardItemView = Utility.InstantiateGetComponent<StrifeRewardItemView>(gameObject, rewardItemViewPrefab);
            teamRewardItemView.transform.localPosition = teamRewardItemViewPos;
        }

        if(personalRewardItemView == null)
        {
            personalRewardItemView = Utility.InstantiateGetComponent<StrifeRewardItemView>(gameObject, rewardItemViewPrefab);
            personalRewardItemView.transform.localPosition = personalRewardItemViewPos;
        }
    }

    /// <summary>
    /// Virtual, so a derived view can supply other data. Each slot receives its reward together
    /// with a caption term.
    /// </summary>
    public virtual void SetParams()
    {
        WarModel warModel = GameModel.Current.War;
        teamRewardItemView.SetData(warModel.AllianceRankReward, TermDefinition.Instance.WarAllianceReward);
        personalRewardItemView.SetData(warModel.PersonalScoreReward, TermDefinition.Instance.WarPersonalReward);
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }
    
    private void OnDisplayPresentButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("PresentBox");
        }
    }
}
