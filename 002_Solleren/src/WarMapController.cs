/// <summary>
/// War-map version of the shared map controller. Start first checks that the war or strife state is
/// synchronized, and if it is not it hands a RESTART error to the game model and stops. For a
/// strife that has not started yet, it polls once per second and then offers a dialog that
/// resynchronizes and reloads the scene. It subscribes to tactics-used events and registers the
/// matching unsubscribe through AddDisposable, then initializes the base map with the war map, card
/// and villages, and fades in. A tactics effect plays only for tactics used after the user's
/// recorded arrival time.
/// </summary>
public class WarMapController : MapControllerBase {
    // Editor properties
    [UnityEngine.SerializeField]
    protected WarTileOutlineController tileOutlineController;
    [UnityEngine.SerializeField]
    protected WarSortieController sortieController;
    [UnityEngine.SerializeField]
    protected WarScoreGaugeController scoreGaugeController;
    [UnityEngine.SerializeField]
    private WarTacticsEffectView tacticsEffect;
    [UnityEngine.SerializeField]
    private WarMapFooterView warMapFooterView;
    [UnityEngine.SerializeField]
    private WarRemainingTimeView warRemainingTimeView;

    // Private fields
    private Solleren.TSS.Models.Point mapMargin = new Solleren.TSS.Models.Point(0x2d, 0x2d);
    
    // Properties
    private Solleren.TSS.Models.WarMapModel WarMap
    {
        get {
            return Solleren.TSS.Models.GameModel.Current.War.MapModel;
        }
    }
    
    // MonoBehaviour methods
    private void Start()
    {
        Solleren.TSS.Models.GameModel.Current.Fader.AdjustScreen();
        this.WarMap.UpdateUserArrivalTime();
        // In a strife the strife sync state decides, otherwise the war sync state does. An
        // unsynchronized state ends Start here, so no event is subscribed, the map is not
        // initialized and no fade-in runs.
        if (Solleren.TSS.Models.GameModel.Current.War.IsStrife ? !Solleren.TSS.Models.GameModel.Current.Strife.IsStrifeSynchronizeState : !Solleren.TSS.Models.GameModel.Current.War.IsWarSynchronizeState)
        {
            Solleren.TSS.Models.Tasks.RpcoderException exception = new Solleren.TSS.Models.Tasks.RpcoderException("RESTART", string.Empty, null);
            Solleren.TSS.Models.GameModel.Current.HandleRpcoderException(new Solleren.TSS.Models.Tasks.RpcoderException[] { exception });
            return;
        }
        if (Solleren.TSS.Models.GameModel.Current.War.IsStrife && Solleren.TSS.Models.GameModel.Current.Strife.IsStrifeStartWait())
        {
            // Started by name, and only while the strife is still waiting to begin.
            base.StartCoroutine("CheckStrifeStartTime");
        }
        Solleren.TSS.Models.GameModel.Current.War.OnTacticsUsed += this.OnTacticsUsed;
        // Pairs the subscription above with its removal so the handler is detached when this
        // behaviour's disposables run.
        this.AddDisposable<Solleren.TSS.Models.WarModel>(Solleren.TSS.Models.GameModel.Current.War, delegate (Solleren.TSS.Models.WarModel war) {
            war.OnTacticsUsed -= this.OnTacticsUsed;
        });
        Solleren.TSS.Models.WarCardModel war = Solleren.TSS.Models.GameModel.Current.War.Card;
        this.Initialize(this.WarMap, war, this.WarMap.Village.Villages);
        Solleren.TSS.Models.GameModel.Current.SceneChanger.FadeIn();
    }
    
    private System.Collections.IEnumerator CheckStrifeStartTime()
    {
        // Checks once per second, so the dialog appears at most about a second after the wait
        // ends.
        while (Solleren.TSS.Models.GameModel.Current.Strife.IsStrifeStartWait())
        {
            yield return new UnityEngine.WaitForSeconds(1f);
        }
        this.ShowWarStartingDialog();
    }
    
    private void ShowWarStartingDialog()
    {
        // The single Accept button resynchronizes the strife with the indicator shown. The map
        // reloads only if that call succeeds.
        CommonDialogWindow.ButtonStruct cancelButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, delegate (string f) {
            Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
            Solleren.TSS.Models.GameModel.Current.StrifeSynchronize().OnComplete(delegate (Solleren.IteratorTasks.Task t) {
                Solleren.TSS.Models.GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null) {
                    this.ReloadWarMap();
                }
            });
        }, null);
        Solleren.TSS.Models.GameModel.Current.ShowDialog(TermDefinition.Instance.StrifeStart, cancelButton, null);
    }
    
    /// <summary>
    /// Fetches strife info, restarts the remaining-time countdown, moves the current tile to the
    /// user's current village and reloads the WarMap scene. On error the scene stays as it is.
    /// </summary>
    private void ReloadWarMap()
    {
        Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
        Solleren.TSS.Models.GameModel.Current.Strife.GetStrifeInfo().OnComplete(delegate (Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetStrifeInfoResponse> t) {
            Solleren.TSS.Models.GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error == null) {
                this.warRemainingTimeView.SetupCountdown();
                Solleren.TSS.Models.WarMapModel warMap = this.WarMap;
                Solleren.TSS.RPC.IVillage currentVillage = this.WarMap.Village.CurrentVillage;
                warMap.CurrentTilePoint = new Solleren.TSS.Models.Point(currentVillage.VillageX, currentVillage.VillageY);
                Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("WarMap");
            }
        });
    }
    
    /// <summary>
    /// On resume the arrival time is refreshed, so later tactics checks compare against the
    /// refreshed value.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            this.WarMap.UpdateUserArrivalTime();
        }
    }
    
    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.tileOutlineController = null;
    }
    
    // Protected methods
    protected override void Initialize(Solleren.TSS.Models.MapModelBase model, Solleren.TSS.Models.CardModelBase cardModel, Solleren.TSS.Models.VillageSet villages)
    {
        base.Initialize(model, cardModel, villages);
        // Copied after base initialization so that the map model carries the war's dispatch
        // cancellation limit.
        model.DispatchCancellationLimitTime = Solleren.TSS.Models.GameModel.Current.War.DispatchCancellationLimitTime;
        this.tileOutlineController.Initialize(delegate () {
        });
        this.scoreGaugeController.Initialize();
        this.warMapFooterView.Initialize();
    }
    
    protected override void RegisterMapController()
    {
        base.RegisterMapController();
    }
    
    protected override void OpenTileOutlineView(UnityEngine.Vector3 displayPos, int x, int y)
    {
        this.tileOutlineController.DisplayMapTileOutlineView(displayPos, x, y);
    }
    
    /// <summary>
    /// Both tile-detail overrides are empty, so on this map a tile shows only the outline view.
    /// </summary>
    public override void OpenTileDetailView(Solleren.TSS.Models.Point pos)
    {
    }
    
    public override void RefreshTileDetailView()
    {
    }
    
    public override Solleren.TSS.Models.Point GetMapMargin()
    {
        // 0x2d is 45 on both axes. GetFooterHeightMargin returns the same Y value of 45.
        return this.mapMargin;
    }
    
    public override float GetFooterHeightMargin(UnityEngine.Vector2 viewport)
    {
        return (float)this.GetMapMargin().Y;
    }
    
    // Private methods
    private void OnTacticsUsed(int tacticsId, bool hideIndicator)
    {
        if (!Solleren.TSS.Models.GameModel.Current.War.LastTacticsEffectShown)
        {
            // Only tactics used after the user's arrival time get an effect and a war resync.
            // Older ones only set the flag.
            if (this.WarMap.UserArrivalTime < System.DateTime.Parse(Solleren.TSS.Models.GameModel.Current.War.LatestUseTacticsTime))
            {
                this.ShowTacticsEffect(tacticsId, hideIndicator);
                Solleren.TSS.Models.GameModel.Current.WarSynchronize();
            }
            // Set whether or not the effect played, so further events are ignored while the flag
            // stays true.
            Solleren.TSS.Models.GameModel.Current.War.LastTacticsEffectShown = true;
        }
    }
    
    private void ShowTacticsEffect(int tacticsId, bool hideIndicator)
    {
        Solleren.TSS.RPC.WarTacticsMaster tacticsMaster = Solleren.TSS.Models.GameModel.Current.War.GetWarTacticsMaster(tacticsId);
        this.tacticsEffect.AddAnimationQueue(tacticsMaster, hideIndicator);
    }
    
    /// <summary>
    /// Acts only when a map load for exactly the current tile succeeds while a tile detail is
    /// pending. It clears the pending flag, blinks and centres that tile, opens its outline at the
    /// zero display position, and ends the loading indicator only in this case.
    /// </summary>
    protected override void GetMapCompleted(bool isSuccess, Solleren.TSS.Models.Point p)
    {
        Solleren.TSS.Models.Point current = new Solleren.TSS.Models.Point(this.WarMap.CurrentTilePoint.X, this.WarMap.CurrentTilePoint.Y);
        if (isSuccess && this.WarMap.isTileDetail && p == current)
        {
            this.WarMap.isTileDetail = false;
            this.map.SetBlinkFrame(current);
            this.SetCameraPosition(current);
            this.OpenTileOutlineView(UnityEngine.Vector3.zero, current.X, current.Y);
            Solleren.TSS.Models.GameModel.Current.IndicatorController.EndIndicator();
        }
    }
}
