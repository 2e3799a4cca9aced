/// <summary>
/// Header controls for the war chat. Start wires the chat and update buttons and starts a loop that
/// asks the chat to check for new messages at the war model's polling interval. The chat button
/// opens the alliance chat web view with war or strife flags. The update button triggers an
/// immediate check and is then disabled for five seconds.
/// </summary>
public class WarMapHeaderController : UnityEngine.MonoBehaviour {
    // Constants
    private const int refreshInterval = 5;
    
    // Exposed properties
    [UnityEngine.SerializeField]
    private WarChatController chat;
    [UnityEngine.SerializeField]
    private UIButton chatButton;
    [UnityEngine.SerializeField]
    private UIButton updateButton;
    
    // MonoBehaviour methods
    private void Start()
    {
        this.chatButton.SetInputDelegate(new EZInputDelegate(this.OnPressChat));
        this.updateButton.SetInputDelegate(new EZInputDelegate(this.OnPressUpdate));
        base.StopCoroutine("AutoUpdateChatMessage");
        base.StartCoroutine(this.AutoUpdateChatMessage());
    }
    
    // Private methods
    private void OnPressChat(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            System.Collections.Generic.Dictionary<string, string> flags = new System.Collections.Generic.Dictionary<string, string>();
            // Exactly one of the two flags is "true" and the other is "0", chosen by IsStrife.
            flags.Add("war_flg", Solleren.TSS.Models.GameModel.Current.War.IsStrife ? "0" : "true");
            flags.Add("strife_flg", Solleren.TSS.Models.GameModel.Current.War.IsStrife ? "true" : "0");
            System.Collections.Generic.Dictionary<string, string> postdata = flags;
            Solleren.TSS.Models.GameModel.Current.WebView.OpenWebViewOnCurrentScene("/alliance/chat.php", postdata, null, new System.Action(Solleren.TSS.Models.GameModel.Current.WebViewController.Close));
        }
    }
    
    private System.Collections.IEnumerator AutoUpdateChatMessage()
    {
        while (true)
        {
            this.chat.CheckAndUpdateChat();
            // The first check runs right away and then once every interval in seconds. The loop
            // ends only when the coroutine is stopped or the object is disabled or destroyed.
            yield return new UnityEngine.WaitForSeconds((float)Solleren.TSS.Models.GameModel.Current.War.ChatPollingInterval);
        }
    }
    
    private System.Collections.IEnumerator AfterUserChatUpdate()
    {
        yield return new UnityEngine.WaitForSeconds(5f);
        this.updateButton.controlIsEnabled = true;
    }
    
    private void OnPressUpdate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            // Disabled before the check so that repeated taps cannot start more checks;
            // AfterUserChatUpdate enables it again after 5 seconds.
            this.updateButton.controlIsEnabled = false;
            this.chat.CheckAndUpdateChat();
            base.StopCoroutine("AfterUserChatUpdate");
            base.StartCoroutine(this.AfterUserChatUpdate());
        }
    }
}
