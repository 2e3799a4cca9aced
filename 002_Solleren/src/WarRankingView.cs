/// <summary>
/// Ranking panel with three tabs: points, defence and attack. Start labels the headers and buttons,
/// picks the team or alliance column header from IsStrife, and subscribes to the war model's
/// member-info updates with a matching unsubscribe. It then draws the current tab. Each redraw
/// enables all tab buttons, disables the current one and fills four player lines from that tab's
/// ranking. Redraws also happen on re-enable after Start, on member-info updates, and on each tab
/// tap. The close button runs the action passed to Initialize.
/// </summary>
public class WarRankingView : Solleren.TSS.Infrastructure.GameEventDrivenBehavior {
    // Enums
    private enum RankingType
    {
        Point = 0,
        Defence = 1,
        Attack = 2
    }
    
    // Exposed properties
    [UnityEngine.SerializeField]
    private CommonPanelBackground background;
    [UnityEngine.SerializeField]
    private UIButton pointRankingButton;
    [UnityEngine.SerializeField]
    private UIButton defenceRankingButton;
    [UnityEngine.SerializeField]
    private UIButton attackRankingButton;
    [UnityEngine.SerializeField]
    private SpriteText rankListHeader;
    [UnityEngine.SerializeField]
    private SpriteText nameListHeader;
    [UnityEngine.SerializeField]
    private SpriteText allianceListHeader;
    [UnityEngine.SerializeField]
    private SpriteText pointListHeader;
    [UnityEngine.SerializeField]
    private SpriteText notice;
    [UnityEngine.SerializeField]
    private WarRankingPlayerView topPlayer;
    [UnityEngine.SerializeField]
    private WarRankingPlayerView ownPlayer;
    [UnityEngine.SerializeField]
    private WarRankingPlayerView highRankPlayer;
    [UnityEngine.SerializeField]
    private WarRankingPlayerView lowRankPlayer;
    
    // Private fields
    private System.Action dismissPanelAction;
    /// <summary>
    /// Defaults to Point, the enum's zero value, so the points tab is shown first.
    /// </summary>
    private WarRankingView.RankingType currentRankingType;
    /// <summary>
    /// Stops OnEnable from redrawing before Start has set the labels and the subscription. Unity
    /// calls OnEnable before Start on first activation.
    /// </summary>
    private bool isInitialize;
    
    // GameEventDrivenBehavior methods
    protected override void SubscribeModel(Solleren.TSS.Models.GameModel.ChildModels model)
    {
    }
    
    /// <summary>
    /// Both subscription hooks are empty; this view subscribes to the war model directly in Start.
    /// </summary>
    protected override void UnsubscribeModel(Solleren.TSS.Models.GameModel.ChildModels model)
    {
    }
    
    // MonoBehaviour methods
    private void Start()
    {
        this.background.Title = TermDefinition.Instance.Ranking;
        this.background.CloseButton.SetInputDelegate(new EZInputDelegate(this.OnCloseButton));
        this.pointRankingButton.SetInputDelegate(new EZInputDelegate(this.OnPointRankingButton));
        this.defenceRankingButton.SetInputDelegate(new EZInputDelegate(this.OnDefenceRankingButton));
        this.attackRankingButton.SetInputDelegate(new EZInputDelegate(this.OnAttackRankingButton));
        this.pointRankingButton.Text = TermDefinition.Instance.WarPointRanking;
        this.defenceRankingButton.Text = TermDefinition.Instance.WarDefenceRanking;
        this.attackRankingButton.Text = TermDefinition.Instance.WarAttackRanking;
        this.rankListHeader.Text = TermDefinition.Instance.Rank;
        this.nameListHeader.Text = TermDefinition.Instance.Name;
        this.allianceListHeader.Text = (Solleren.TSS.Models.GameModel.Current.War.IsStrife ? TermDefinition.Instance.Team : TermDefinition.Instance.WarAllianceName);
        this.notice.Text = TermDefinition.Instance.WarRankingNotice;
        Solleren.TSS.Models.GameModel.Current.War.OnMemberInfoUpdated += this.UpdateInfo;
        this.AddDisposable<Solleren.TSS.Models.WarModel>(Solleren.TSS.Models.GameModel.Current.War, delegate (Solleren.TSS.Models.WarModel x) {
            x.OnMemberInfoUpdated -= this.UpdateInfo;
        });
        this.isInitialize = true;
        // The flag is set before this first draw, so every later OnEnable redraws.
        this.UpdateInfo();
    }
    
    private void OnEnable()
    {
        if (this.isInitialize) {
            this.UpdateInfo();
        }
    }
    
    // Public methods
    public void Initialize(System.Action dismissPanelAction)
    {
        // Only stores the action. If no action is stored, the close button does nothing.
        this.dismissPanelAction = dismissPanelAction;
    }
    
    // Private methods
    private void UpdateInfo()
    {
        Solleren.TSS.Models.WarModel war = Solleren.TSS.Models.GameModel.Current.War;
        // All buttons are enabled first so the previously selected tab can be tapped again, and
        // then only the current tab's button is disabled.
        this.EnableRankingButtons();
        switch (this.currentRankingType)
        {
            case WarRankingView.RankingType.Point:
                this.pointRankingButton.controlIsEnabled = false;
                this.SetData(war.PointRanking, TermDefinition.Instance.WarScore);
                break;
            case WarRankingView.RankingType.Defence:
                this.defenceRankingButton.controlIsEnabled = false;
                // Defence and attack both label the value column with the wins term; only the
                // points tab uses the score term.
                this.SetData(war.DefenceRanking, TermDefinition.Instance.WarWins);
                break;
            case WarRankingView.RankingType.Attack:
                this.attackRankingButton.controlIsEnabled = false;
                this.SetData(war.AttackRanking, TermDefinition.Instance.WarWins);
                break;
        }
    }
    
    private void EnableRankingButtons()
    {
        this.attackRankingButton.controlIsEnabled = true;
        this.defenceRankingButton.controlIsEnabled = true;
        this.pointRankingButton.controlIsEnabled = true;
    }
    
    private void SwitchRanking(WarRankingView.RankingType type)
    {
        this.currentRankingType = type;
        this.UpdateInfo();
    }
    
    private void SetData(Solleren.TSS.RPC.WarRanking data, string label)
    {
        this.pointListHeader.Text = label;
        // A null ranking blanks all four lines. The column label is set in both cases.
        if (data != null) {
            // A null TopPlayer clears its line through the player view's null check.
            this.topPlayer.SetData(data.TopPlayer);
            // The list is read by position: entry 0 fills the higher line, entry 1 the own-player
            // line and entry 2 the lower line. With fewer entries, the remaining lines keep what
            // they showed before.
            if (data.WarRankingPlayers.Count >= 1) {
                this.highRankPlayer.SetData(data.WarRankingPlayers[0]);
            }
            if (data.WarRankingPlayers.Count >= 2) {
                this.ownPlayer.SetData(data.WarRankingPlayers[1]);
            }
            if (data.WarRankingPlayers.Count >= 3) {
                this.lowRankPlayer.SetData(data.WarRankingPlayers[2]);
            }
        }
        else {
            this.topPlayer.Clear();
            this.highRankPlayer.Clear();
            this.ownPlayer.Clear();
            this.lowRankPlayer.Clear();
        }
    }
    
    private void DismissPanels()
    {
        if (this.dismissPanelAction != null) {
            this.dismissPanelAction();
        }
    }
    
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            // Closing is left entirely to the stored action; this view does not hide itself.
            this.DismissPanels();
        }
    }
    
    private void OnPointRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            this.SwitchRanking(WarRankingView.RankingType.Point);
        }
    }
    
    private void OnDefenceRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            this.SwitchRanking(WarRankingView.RankingType.Defence);
        }
    }
    
    private void OnAttackRankingButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            this.SwitchRanking(WarRankingView.RankingType.Attack);
        }
    }
}
