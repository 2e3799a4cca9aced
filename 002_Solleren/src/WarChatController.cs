/// <summary>
/// Shows the latest war chat lines in a fixed number of cloned message rows. At Start the template
/// row is cloned ChatMessageLineMax times, stacked downward, and filled from the war model's chat
/// list. CheckAndUpdateChat asks the war model whether there are new messages and refills the rows
/// only when there are. Hide shows or hides the whole panel, and the emptiness found by the last
/// refill decides whether the no-chat notice appears.
/// </summary>
public class WarChatController : UnityEngine.MonoBehaviour {
    // Exposed properties
    [UnityEngine.SerializeField]
    private SpriteText noChatMessage;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject background;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject chatMessagesWrapper;
    [UnityEngine.SerializeField]
    private WarChatMessageView chatMessage;
    [UnityEngine.SerializeField]
    private System.Collections.Generic.List<WarChatMessageView> chatMessages = new System.Collections.Generic.List<WarChatMessageView>();

    // Private fields
    [UnityEngine.SerializeField]
    private int ChatMessageLineMax = 4;
    /// <summary>
    /// Recomputed on every refill; Hide reads it so the notice only shows while the panel is
    /// visible and there are no messages.
    /// </summary>
    private bool isEmpty = true;
    
    // MonoBehaviour methods
    private void Start()
    {
        this.InitiallizeView();
    }
    
    // Public methods
    public void Hide(bool hide)
    {
        Utility.SetActiveRecursively(this.chatMessagesWrapper, !hide);
        Utility.SetActiveRecursively(this.background, !hide);
        Utility.SetActiveRecursively(this.noChatMessage.gameObject, (!hide && this.isEmpty));
    }
    
    // Private methods
    private void InitiallizeView()
    {
        this.noChatMessage.Text = TermDefinition.Instance.WarNoChatMessage;
        for (int i = 0; i < this.ChatMessageLineMax; i++) {
            // Each clone sits 11.7 units below the previous one: with the default of 4 rows, the
            // offsets from the template are 0, 11.7, 23.4 and 35.1.
            UnityEngine.Vector3 position = this.chatMessage.transform.position - UnityEngine.Vector3.up * 11.7f * (float)i;
            WarChatMessageView warChatMessageView = UnityEngine.Object.Instantiate(this.chatMessage, position, base.transform.rotation) as WarChatMessageView;
            warChatMessageView.transform.parent = this.chatMessage.transform.parent;
            this.chatMessages.Add(warChatMessageView);
        }
        this.UpdateWarChatView();
    }
    
    public void UpdateWarChatView()
    {
        this.UpdateWarChatView(Solleren.TSS.Models.GameModel.Current.War.ChatMessages);
    }
    
    private void UpdateWarChatView(System.Collections.Generic.List<Solleren.TSS.RPC.WarChatMessage> messages)
    {
        this.isEmpty = (messages.Count == 0);
        // The notice is only changed while the wrapper is active, so a hidden panel stays hidden;
        // Hide applies isEmpty when the panel is shown again.
        if (Utility.IsActive(this.chatMessagesWrapper)) {
            Utility.SetActiveRecursively(this.noChatMessage.gameObject, this.isEmpty);
        }
        for (int i = 0; i < this.ChatMessageLineMax; i++) {
            // Rows past the message count keep their old contents: with 2 messages and 4 rows,
            // rows 2 and 3 are left unchanged.
            if (i < messages.Count) {
                this.chatMessages[i].SetData(messages[i]);
            }
        }
    }
    
    public void CheckAndUpdateChat()
    {
        // The check is asynchronous, and the callback refills the rows only when new messages are
        // reported.
        Solleren.TSS.Models.GameModel.Current.War.HasNewMessage(delegate(bool hasNewMessage) {
            if (hasNewMessage) {
                this.UpdateWarChatView();
            }
        });
    }
}
