/// <summary>
/// Shows one ranking line with rank, player name, alliance and points. The line is filled from an
/// RPC ranking entry or from raw values, or blanked by Clear.
/// </summary>
public class WarRankingPlayerView : UnityEngine.MonoBehaviour {
    // Exposed properties
    [UnityEngine.SerializeField]
    private SpriteText rankText;
    [UnityEngine.SerializeField]
    private SpriteText nameText;
    [UnityEngine.SerializeField]
    private SpriteText allianceText;
    [UnityEngine.SerializeField]
    private SpriteText pointText;
    
    // Public methods
    public void SetData(Solleren.TSS.RPC.WarRankingPlayer player)
    {
        // A null player blanks the line rather than leaving the previous values in place.
        if (player != null) {
            this.SetData(player.Entry.Rank, player.UserName, player.AllianceName, player.Entry.Point);
        }
        else {
            this.Clear();
        }
    }
    
    public void SetData(int rank, string name, string alliance, int point)
    {
        // Numbers use plain ToString, so 1200 points are shown as 1200 with no digit grouping.
        this.rankText.Text = rank.ToString();
        this.nameText.Text = name;
        this.allianceText.Text = alliance;
        this.pointText.Text = point.ToString();
    }
    
    public void Clear()
    {
        SpriteText spriteText = this.rankText;
        string text = string.Empty;
        this.pointText.Text = text;
        this.allianceText.Text = text;
        this.nameText.Text = text;
        spriteText.Text = text;
    }
}
