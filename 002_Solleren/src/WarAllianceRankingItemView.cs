/// <summary>
/// Fills one row of the alliance ranking list from caller-formatted strings and switches its
/// background strips by the row's position in the list.
/// </summary>
public class WarAllianceRankingItemView : UnityEngine.MonoBehaviour {
    // Exposed properties
    [UnityEngine.SerializeField]
    private SpriteText allianceRank;
    [UnityEngine.SerializeField]
    private SpriteText allianceName;
    [UnityEngine.SerializeField]
    private SpriteText allianceScore;
    [UnityEngine.SerializeField]
    private SimpleSprite whiteBackground;
    [UnityEngine.SerializeField]
    private SimpleSprite whiteBackgroundBottom;
    
    // Public methods
    public void SetData(int index, string rank, string name, string score, bool isLast)
    {
        this.allianceRank.Text = rank;
        this.allianceName.Text = name;
        this.allianceScore.Text = score;
        // Striping follows the row's parity: index 0 or 2 leaves the white background off, and
        // index 1 or 3 turns it on.
        Utility.SetActiveRecursively(this.whiteBackground.gameObject, (index % 2) != 0);
        if (isLast) {
            // Only hides the bottom strip; when isLast is false the strip keeps whatever state it
            // already had.
            Utility.SetActiveRecursively(this.whiteBackgroundBottom.gameObject, false);
        }
    }
}
