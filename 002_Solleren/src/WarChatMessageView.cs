/// <summary>
/// Fills one chat row by parsing the message time into hours and minutes and trimming the name and
/// text until each fits a maximum rendered width.
/// </summary>
public class WarChatMessageView : UnityEngine.MonoBehaviour {
    // Editor properties
    [UnityEngine.SerializeField]
    public SpriteText Time;
    [UnityEngine.SerializeField]
    public SpriteText Name;
    [UnityEngine.SerializeField]
    public SpriteText Text;

    // Public methods
    public void SetData(Solleren.TSS.RPC.WarChatMessage message)
    {
        System.DateTime time = System.DateTime.Parse(message.Time);
        // The d2 format pads each part to two digits, so 9:05 is shown as 09:05.
        this.Time.Text = string.Format("{0:d2}:{1:d2}", time.Hour, time.Minute);
        this.Name.Text = this.TruncateString(message.Name, 44);
        string text = this.TruncateString(message.Text, 0x128);
        this.Text.Text = text;
    }
    
    // Private methods
    private string TruncateString(string str, int maxWidth)
    {
        if (this.Text.GetWidth(str) <= maxWidth) {
            return str;
        }
        // Removes one trailing character per pass and measures again. Both the name and the text
        // are measured with the Text field's font.
        while (this.Text.GetWidth(str) > maxWidth) {
            str = str.Substring(0, str.Length - 1);
        }
        return str;
    }
}
