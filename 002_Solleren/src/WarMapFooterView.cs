/// <summary>
/// Sets the footer notice from the WarUserNumUpdateNotice term when WarMapController calls
/// Initialize.
/// </summary>
public class WarMapFooterView : UnityEngine.MonoBehaviour {
    // Exposed properties
    [UnityEngine.SerializeField]
    private SpriteText updateIntervalNotice;
    
    // Public methods
    public void Initialize()
    {
        this.updateIntervalNotice.Text = TermDefinition.Instance.WarUserNumUpdateNotice;
    }
}
