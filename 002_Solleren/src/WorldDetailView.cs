/*
 * Shows a game world's name, period, version and comment. Every text field is optional, so missing
 * references are skipped.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class WorldDetailView : MonoBehaviour
{
    [SerializeField]
    SpriteText worldNameLabel;
    [SerializeField]
    SpriteText worldName;
    [SerializeField]
    SpriteText worldDateLabel;
    [SerializeField]
    SpriteText worldDate;
    [SerializeField]
    SpriteText worldVersionLabel;
    [SerializeField]
    SpriteText worldVersion;
    [SerializeField]
    SpriteText worldComment;

    void Start()
    {

        // Labels come from the shared term table, so they are set once in Start, while the world
        // values arrive through SetData.
        if ( worldNameLabel != null )
        {
            worldNameLabel.Text = TermDefinition.Instance.WorldName;
        }

        if ( worldDateLabel != null )
        {
            worldDateLabel.Text = TermDefinition.Instance.WorldPeriod;
        }
        if ( worldVersionLabel != null )
        {
            worldVersionLabel.Text = TermDefinition.Instance.GameVersion;
        }
    }

    public void SetData( GameWorld world )
    {
        if ( worldName != null )
        {
            worldName.Text = world.WorldName;
        }
        if ( worldDate != null )
        {
            worldDate.Text = world.WorldPeriod;
        }
        if ( worldVersion != null )
        {
            worldVersion.Text = world.GameVersion;
        }
        if ( worldComment != null )
        {
            // A non-null maintenance comment takes the place of WorldComment in the same field.
            worldComment.Text = world.MaintenanceComment != null ? world.MaintenanceComment : world.WorldComment;
        }
    }
}
