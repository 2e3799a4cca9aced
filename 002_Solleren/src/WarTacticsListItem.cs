/*
 * Fills one row of the usable-tactics list and enables its invoke button only when the player's
 * tactics points cover the cost and remain is positive.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class WarTacticsListItem : MonoBehaviour
{
    #region Inspector

    [SerializeField]
    SpriteText nameText;
    [SerializeField]
    SpriteText pointText;
    [SerializeField]
    SpriteText remainText;
    [SerializeField]
    UIButton invokeButton;

    #endregion


    public void SetData( WarTacticsMaster master, int? remain, Action invokeAction )
    {
        nameText.Text = master.Name;
        pointText.Text = master.Cost + "P";

        // Permanent tactics show the remain count, in red at zero. Other tactics show no count,
        // but swap the cost for the red max-level text when remain is null or not positive.
        var isPermanence = master.Type == ( int )WarMapModel.WarTacticsType.Permanence; // 永続
        if ( isPermanence )
        {
            if ( remain.HasValue )
            {
                remainText.Text = string.Format( TermDefinition.Instance.WarTacticsRemainCount, remain.Value );

                if ( remain.Value == 0 )
                {
                    remainText.Text = "[#FF3C3C]" + remainText.Text;
                }
            }
            else
            {
                remainText.Text = string.Empty;
            }
        }
        else
        {
            remainText.Text = string.Empty;
            if ( !remain.HasValue || remain.Value <= 0 )
            {
                pointText.Text = "[#FF3C3C]" + TermDefinition.Instance.ReachMaxLevel;
            }
        }

        invokeButton.Text = TermDefinition.Instance.WarTacticsInvoke;
        var hasTacticsPoint = GameModel.Current.War.MapModel.TacticsPoint >= master.Cost;
        // A null remain counts as zero. With 5 points, a cost of 3 and remain 2 the button is
        // enabled, but a remain of null or 0 disables it.
        var hasRemainCount = remain.HasValue ? remain.HasValue && remain.Value > 0 : false;
        invokeButton.controlIsEnabled = hasTacticsPoint && hasRemainCount;
        // invokeAction runs only on a tap; pointer events of other kinds are ignored.
        invokeButton.SetInputDelegate( ( ref POINTER_INFO ptr ) => 
        {
            if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
            {
                invokeAction();
            }
        } );
    }
}
