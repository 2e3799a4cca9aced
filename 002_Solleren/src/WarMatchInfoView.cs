/*
 * Splits the current war's alliance list into the player's side and the opponent side. Each entry
 * goes to its item view together with the shared war result. Open and Close toggle the panel.
 */
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarMatchInfoView : MonoBehaviour
{
    [SerializeField]
    private MatchInfoItemView ownMatchInfoItemView;
    [SerializeField]
    private MatchInfoItemView opponentMatchInfoItemView;

    public void Initialize(WarInformationController controller)
    {
    }

    public void SetParams()
    {
        WarModel warModel = GameModel.Current.War;
        foreach (AllianceWarInfo allianceWarInfo in GameModel.Current.War.AllianceWarList)
        {
            // Entries are matched on WarGroupId. Every non-matching entry goes to the single
            // opponent view, so with several of them each call overwrites the previous one and the
            // last one stays shown.
            if (allianceWarInfo.AllianceId == GameModel.Current.War.WarGroupId)
            {
                ownMatchInfoItemView.SetData(allianceWarInfo, warModel.WarResult);
            }
            else
            {
                opponentMatchInfoItemView.SetData(allianceWarInfo, warModel.WarResult);
            }
        }
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }
}
