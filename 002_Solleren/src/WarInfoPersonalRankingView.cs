/*
 * Shows the personal ranking section of the war screen as a caption and a button. The ranking
 * itself is not drawn here; it opens as a web page when the button is tapped. SetParams only hides
 * the table object, and Open and Close toggle the section recursively.
 */
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarInfoPersonalRankingView : MonoBehaviour
{
    [SerializeField]
    private SpriteText label;
    [SerializeField]
    private UIButton warPersonalRankingButton;
    [SerializeField]
    private GameObject table;

    public void Initialize(WarInformationController controller)
    {
        label.Text = TermDefinition.Instance.WarPersonalRanking;

        warPersonalRankingButton.Text = TermDefinition.Instance.Table;
        warPersonalRankingButton.SetInputDelegate(OnWarPersonalRankingButton);
    }

    public void SetParams()
    {
        SetTable();
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }
    
    private void SetTable()
    {
        Utility.SetActiveRecursively(table, false);
    }
    
    private void OnWarPersonalRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Taps only. The relative path is opened in the shared web view with its close button.
            GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/personal_ranking.php");
        }
    }
}
