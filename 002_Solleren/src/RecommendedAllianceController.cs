/*
 * Opens the recommended-alliance panel when the scene starts, outside the tutorial. It does so if
 * the user asked to reopen it or has not yet checked the recommendations.
 */
using Solleren.TSS.Models;
using Models = Solleren.TSS.Models;
using UnityEngine;

public class RecommendedAllianceController : MonoBehaviour {
    private UserModel _user;

    private void Start()
    {
        this._user = Models.GameModel.Current.User;

        if (this._user.IsReopenRecommendedAllianceView || !this._user.IsNotCheckRecommendedAlliance)
        {
            if (!this._user.IsTutorial)
            {
                this.Show();
            }
        }
    }

    /// <summary>
    /// Clears the reopen request even when the list is empty, so each request is used once. The
    /// panel is loaded from Resources, parented here and brought in only when the list has entries.
    /// </summary>
    public void Show()
    {
        if (this._user.IsReopenRecommendedAllianceView)
        {
            this._user.IsReopenRecommendedAllianceView = false;
        }

        if (this._user.RecommendedAllianceList != null && this._user.RecommendedAllianceList.Count > 0)
        {
            var obj = Resources.Load("City/Prefabs/RecommendedAlliancePanel");
            var recommendedAlliancePanel = Instantiate(obj) as GameObject;
            recommendedAlliancePanel.transform.parent = this.transform;
            recommendedAlliancePanel.transform.localPosition = new Vector3(0, 0, 0);
            recommendedAlliancePanel.GetComponent<UIPanel>().BringIn();
        }
    }
}
