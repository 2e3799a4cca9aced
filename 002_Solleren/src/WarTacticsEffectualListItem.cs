/*
 * Fills one row of the active-tactics list, either from a tactic's name and description or from a
 * single line of text with the description cleared.
 */
using UnityEngine;
using Solleren.TSS.RPC;

public class WarTacticsEffectualListItem : MonoBehaviour
{
    #region Inspector

    [SerializeField]
    SpriteText nameText;
    [SerializeField]
    SpriteText descriptionText;

    #endregion

    public void SetData( WarTacticsMaster master )
    {
        nameText.Text = master.Name;
        descriptionText.Text = master.Description;
    }

    public void SetData( string text )
    {
        nameText.Text = text;
        descriptionText.Text = string.Empty;
    }
}
