/// <summary>
/// Popup that lists which alliances control a base and how large each share is. Start wires the
/// close button and sets the fixed title and the red-coded alert. Display builds one text block
/// from every ratio entry, fills the message with the base name and its coordinates, and then
/// activates the panel. A tap on close deactivates the panel.
/// </summary>
public class WarMapControlRatioPanel : UnityEngine.MonoBehaviour {
    // Editor properties
    [UnityEngine.SerializeField]
    private UIButton closeButton;
    [UnityEngine.SerializeField]
    private SpriteText title;
    [UnityEngine.SerializeField]
    private SpriteText message;
    [UnityEngine.SerializeField]
    private SpriteText alert;
    [UnityEngine.SerializeField]
    private SpriteText controlRatioText;
    
    // MonoBehaviour methods
    private void Start()
    {
        this.closeButton.SetInputDelegate(new EZInputDelegate(this.OnCloseButton));
        this.title.Text = TermDefinition.Instance.ListOfControlRatio;
        this.alert.Text = "[#FF3C3C]" + TermDefinition.Instance.ListOfControlRatioAlert;
    }
    
    // Public methods
    public void Display(System.Collections.Generic.IEnumerable<Solleren.TSS.RPC.WarControlRatio> controlRatios, string baseName, Solleren.TSS.Models.Point point)
    {
        // The bracketed hex value is an inline color code for the text that follows it. Each entry
        // is appended through ListOfControlRatioOne, with the alliance name as argument 0 and the
        // percentage as argument 1.
        string text = "[#24162A]";
        // This enumerator loop with Dispose in finally behaves like a foreach. An empty sequence
        // leaves only the color prefix.
        System.Collections.Generic.IEnumerator<Solleren.TSS.RPC.WarControlRatio> enumerator = controlRatios.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                Solleren.TSS.RPC.WarControlRatio entry = enumerator.Current;
                text += string.Format(TermDefinition.Instance.ListOfControlRatioOne, entry.AllianceName, entry.Percentage);
            }
        }
        finally { if (enumerator != null) enumerator.Dispose(); }
        this.controlRatioText.Text = text;
        this.message.Text = "[#24162A]" + string.Format(TermDefinition.Instance.ListOfControlRatioMessage, baseName, point.X, point.Y);
        Utility.SetActiveRecursively(base.gameObject, true);
    }
    
    // Private methods
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            Utility.SetActiveRecursively(base.gameObject, false);
        }
    }
}
