/// <summary>
/// Modal panel confirming the end of a war. Start hides it, labels the OK button, makes the back
/// effect half transparent and halves the front effect's animation speed. Show closes any open web
/// view, plays the effect and panel animations, activates the panel and stores a callback. A tap on
/// OK hides the panel and runs that callback once.
/// </summary>
public class WarFinishPanel : UnityEngine.MonoBehaviour {
    // Exposed properties
    [UnityEngine.SerializeField]
    private UIButton okButton;
    [UnityEngine.SerializeField]
    private SimpleSprite frontEffect;
    [UnityEngine.SerializeField]
    private SimpleSprite backEffect;
    
    // Private fields
    private System.Action callback;
    
    // MonoBehaviour methods
    private void Start()
    {
        Utility.SetActiveRecursively(base.gameObject, false);
        this.okButton.Text = TermDefinition.Instance.WarResultConfirmation;
        this.okButton.SetInputDelegate(new EZInputDelegate(this.OnOkButton));
        // Keeps the back effect's RGB values and changes only the alpha, to 0.5.
        SimpleSprite simpleSprite = this.backEffect;
        UnityEngine.Color color = this.backEffect.Color;
        float r = color.r;
        UnityEngine.Color color2 = this.backEffect.Color;
        float g = color2.g;
        UnityEngine.Color color3 = this.backEffect.Color;
        simpleSprite.SetColor(new UnityEngine.Color(r, g, color3.b, 0.5f));
        // Enumerating an Animation yields its AnimationState entries, so every clip on the front
        // effect plays at half speed.
        foreach (UnityEngine.AnimationState state in this.frontEffect.GetComponent<UnityEngine.Animation>()) {
            state.speed = 0.5f;
        }
    }
    
    // Public methods
    public void Show(System.Action func)
    {
        Solleren.TSS.Models.GameModel.Current.WebViewController.Close();
        this.frontEffect.GetComponent<UnityEngine.Animation>().Play();
        this.backEffect.GetComponent<UnityEngine.Animation>().Play();
        Utility.SetActiveRecursively(base.gameObject, true);
        base.GetComponent<UnityEngine.Animation>().Play();
        // Calling Show again before OK is tapped replaces the earlier callback, so only the latest
        // one runs.
        this.callback = func;
    }
    
    // Private methods
    private void OnOkButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            Utility.SetActiveRecursively(base.gameObject, false);
            System.Action cb = this.callback;
            // Cleared before the call so a second tap does not repeat it.
            this.callback = null;
            if (cb != null) {
                cb();
            }
        }
    }
}
