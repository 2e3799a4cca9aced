/*
 * Holds the process-wide game state as one shared instance that scenes reach through Current:
 * platform controllers, the RPC client, master data, the login session and a set of per-session
 * child models. Login flows first load masters, then run the login or register RPC, then rebuild
 * every child model from the response, then load advice data and the recommended alliance.
 * Periodic and error-driven synchronization later refills the existing child models without
 * recreating them. Every background request goes through StartTask, which adds a shared error
 * handler and an optional timeout watchdog. Errors are merged by severity and mapped either to
 * dialogs or to scene changes such as reload or a return to Title.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Debug=CustomDebug;
using LitJson.Solleren;

using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

using GameWorld = Solleren.TSS.RPC.GameWorld;
namespace Solleren.TSS.Models
{
    /// <summary>
    /// A private constructor and the static Current field keep a single instance. Startup code
    /// injects scene, fader, dialog, scheduler and hook services through the explicit
    /// IGameModelInitializer members, and tests replace the world list through IMockData.
    /// </summary>
    public class GameModel : IGameModelInitializer , IMockData<List<GameWorld>>
    {
        /// <summary>
        /// Default watchdog limit in seconds that StartTask(Task) passes to CheckTimeout;
        /// StartTask(Task, null) starts no watchdog at all.
        /// </summary>
        private const int DefaultTimeoutTime = 15;

        #region the members for inner use
		/// <summary>
		/// Built in the constructor as an AggregatedKpiDriver with one driver added;
		/// SetLoginUserInfo reports tutorial completion through it.
		/// </summary>
		public IKpiDriver KpiDriver;
        private IUpdater _updater;
        /// <summary>
        /// Each field holds the request currently in flight and is reset to null in that request's
        /// OnComplete, so a second call made meanwhile gets the same task back instead of sending a
        /// duplicate request.
        /// </summary>
        private Task _warSynchronizeTask , _synchronizeTask;
        /// <summary>
        /// Created only on device builds in the constructor; the editor path leaves it null, and
        /// the ApInfo getter fills it lazily.
        /// </summary>
        private ApInfo _apInfo;
        #endregion

        #region the members that must be set from caller
        public ConfigData Config { get; private set; }
        public string DataPath { get; private set; }

        public IUpdater Updater
        {
            get { return _updater; }
            // Listeners hear about a change only when the reference differs, so setting the same
            // updater twice raises UpdaterChanged once.
            private set
            {
                if (_updater != value)
                {
                    _updater = value;
                    if (UpdaterChanged != null) UpdaterChanged(value);
                }
            }
        }
        public ISceneChanger SceneChanger { get; private set; }
        public IFader Fader { get; private set; }
        /// <summary>
        /// Null until SetCommonObject runs; HandleRpcoderException uses that null to choose between
        /// logging only and showing error dialogs.
        /// </summary>
        private ICommonObject CommonObject { get; set; }
		private IDialogManager DialogManager { get; set; }
		public IDialogManager Dialog { get { return this.DialogManager;}}
        public ITaskScheduler Scheduler { get; private set; }

        public void SuspendTasks()
        {
            this.Scheduler.Suspend();
        }

        public void ResumeTasks()
        {
            this.Scheduler.Resume();
        }
        
        public IWebViewController WebViewController { get; private set; }
        public IIndicatorController IndicatorController { get; private set; }
        public IStoreController StoreController { get; private set; }
        public IPushNotification PushNotification { get; private set; }
        public IClipBoardController ClipBoardController { get; private set; }
        public IGoogleAnalyticsController GoogleAnalyticsController { get; private set; }
        public IGoogleConversionTrackingController GoogleConversionTrackingController { get; private set; }
        public AssetManager AssetLoader { get; private set; }
        public INativeHook HookController { get; private set; }		
		#endregion

		#region child model change
		/// <summary>
		/// Handlers get the snapshot taken before the rebuild and the one taken after it; by the
		/// time the event fires, the old snapshot's models have already been disposed by
		/// DisposeChildModel.
		/// </summary>
		public delegate void ModelChangedHandler(GameModel game, ChildModels oldModel, ChildModels newModel);

		public event ModelChangedHandler ModelChanged;
		public event Action<IUpdater> UpdaterChanged;

		/// <summary>
		/// Raised after a non-silent login and after each successful war or strife sync;
		/// Synchronize raises it indirectly through SetLoginUserInfo.
		/// </summary>
		public event Action Synchronized;
		public event Action Errored;
        public event Action Escaped;

        /// <summary>
        /// Backs IsAppActive and starts as true, so the app counts as active until something
        /// reports otherwise.
        /// </summary>
        private bool isAppActive = true;
        /// <summary>
        /// Lets test setups inject a world list without calling GetGameWorldList.
        /// </summary>
        void IMockData<List<GameWorld>>.SetData(List<GameWorld> data)
        {
            this.GameWorlds = data;
        }

		/// <summary>
		/// Copies the current child model references when it is built. A later CreateChildModels
		/// does not update an existing snapshot, which is why one snapshot can stand for the old
		/// set and another for the new set.
		/// </summary>
		public class ChildModels
		{
			public ChildModels(GameModel game)
			{
				City = game.City;
				Card = game.Card;
				Dungeon = game.Dungeon;
				Duel = game.Duel;
				DuelCard = game.DuelCard;
				WorldMap = game.WorldMap;
                // The snapshot's WarMapModel and StrifeMapModel come from the game's WarMap and
                // StrifeMap properties, two separate instances of the same type.
                WarMapModel = game.WarMap;
                StrifeMapModel = game.StrifeMap;
				User = game.User;
				Advice = game.Advice;
				TakeOver = game.TakeOver;
				Offer = game.Offer;
                Lot = game.Lot;
                SkillStock = game.SkillStock;
                MedalPrize = game.MedalPrize;
                War = game.War;
                BattleReport = game.BattleReport;
                PictureBox = game.PictureBox;
                BaseCaptureModel = game.BaseCaptureModel;
			}

			public CityModel City { get; private set; }
			public CardModel Card { get; private set; }
			public DungeonModel Dungeon { get; private set; }
			public DuelModel Duel { get; private set; }
			public DuelCardModel DuelCard { get; private set; }
			public WorldMapModel WorldMap { get; private set; }
            public WarMapModel WarMapModel { get; private set; }
            public WarMapModel StrifeMapModel { get; private set; }
			public UserModel User { get; private set; }
			public AdviceModel Advice { get; private set; }
			public TakeOverModel TakeOver { get; private set; }
			public OfferModel Offer { get; private set; }
			public PresentBoxModel PresentModel { get; private set; }
			public LotModel Lot { get; private set; }
            public SkillStockModel SkillStock { get; private set; }
            public MedalPrizeModel MedalPrize { get; private set; }
            public WarModel War { get; private set; }
            public BattleReportModel BattleReport { get; private set; }
			public PictureBoxModel PictureBox { get; private set; }
            public BaseCaptureModel BaseCaptureModel { get; private set; }
		}

		/// <summary>
		/// Builds a new snapshot on every read, so keep the result rather than reading Models
		/// repeatedly when one consistent view is needed.
		/// </summary>
		public ChildModels Models { get { return new ChildModels(this); } }
		#endregion
		#region child models
		/// <summary>
		/// Created once in the constructor. CreateChildModels does not replace it, so it lives
		/// across logins, unlike the per-session models below.
		/// </summary>
		public CpChargeManager CpCharger { get; private set; }
		public WebViewModel WebView { get; private set; }
		public CityModel City { get; private set; }
		public CardModel Card { get; private set; }
		public UnionModel Union { get; private set; }
		public DungeonModel Dungeon { get; private set; }
		public DuelModel Duel { get; private set; }
		public DuelCardModel DuelCard { get; private set; }
		/// <summary>
		/// A second DuelCardModel built with the flag set to true in CreateChildModels, kept apart
		/// from DuelCard, which is built with false.
		/// </summary>
		public DuelCardModel ChainDuelCard { get; private set; }
		public WorldMapModel WorldMap { get; private set; }
		public WarMapModel WarMap { get; private set; }
		public WarMapModel StrifeMap { get; private set; }
		public UserModel User { get; private set; }
		public AdviceModel Advice { get; private set; }
		public TakeOverModel TakeOver { get; private set; }
		public OfferModel Offer { get; private set; }
		public PresentBoxModel Present { get; private set; }
		public PictureBoxModel PictureBox { get; private set; }
		public LotModel Lot { get; private set; }
		public SkillStockModel SkillStock { get; private set; }
		public MedalPrizeModel MedalPrize { get; private set; }
		public BattleReportModel BattleReport { get; private set; }
		/// <summary>
		/// Replaced by ResetMasters on every Logout, so anything stored in it, such as the versions
		/// set by SetWorld, must be set again after a logout.
		/// </summary>
		public MasterData Master { get; private set; }
		public WarModel War { get; private set; }
		public StrifeModel Strife { get; private set; }
		public FacebookModel FaceBookModel { get; private set; }
		public BaseCaptureModel BaseCaptureModel { get; private set; }
		public CollaboModel Collabo { get; private set; }
		#endregion

        #region Application state

        public string URLQuestID { get; set; }

        /// <summary>
        /// Retrieves a value indicating whether this instance is
        /// it's suspended/abandoned or in progress.
        /// </summary>
        public bool IsInitialized { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is gaining focus,
        /// such as being foreground, minimized or back in use.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is foreground, minimized or back
        /// in use; otherwise, <c>false</c>.
        /// </value>
        public bool IsAppActive {
            get{
                return isAppActive;
            }
            set{
                isAppActive = value;
            }
        }
        #endregion

		#region Noah state
		[Obsolete]
		public bool IsOfferEnabled { get { return NoahUnity.Noah.Instance.GetOfferFlag(); } }
		#endregion
		
		#region Server config

        /// <summary>
        /// Starts empty, so the API created in the constructor points at "/api" until SetWorld, the
        /// HtmlBaseURL setter or ResetHtmlAndAPIBaseURL supplies a real base.
        /// </summary>
        private string htmlBaseURL = string.Empty;
        public string HtmlBaseURL
        {
            get { return this.htmlBaseURL; }
            // Writes go through SetHtmlAndAPIBaseURL so the API base can never fall out of step
            // with the HTML base.
            set { this.SetHtmlAndAPIBaseURL(value); }
        }

        public string AssetURL { get; set; }
        public string TargetHelpURL { get; set; }
        public bool MobageMode { get; set; }

        /// <summary>
        /// Sets AssetURL to the HTML base. If the reset returns early because no base URLs are
        /// configured, AssetURL takes whatever HTML base was there before.
        /// </summary>
        public void ResetURLs()
        {
            this.ResetHtmlAndAPIBaseURL();
            this.AssetURL = this.htmlBaseURL;
        }

        /// <summary>
        /// Picks the configured base at CurrentBaseUrlIndex, so that index must lie inside BaseURL
        /// whenever the list is not empty.
        /// </summary>
        public void ResetHtmlAndAPIBaseURL()
        {
            if (this.Config.BaseURL.Count == 0) return;  //マスターデータ未取得の場合
            this.SetHtmlAndAPIBaseURL(this.Config.BaseURL[this.Config.CurrentBaseUrlIndex]);
        }

        /// <summary>
        /// The API base is always the HTML base plus "/api". For example, a base of "X" gives an
        /// HTML base of "X" and an API base of "X/api".
        /// </summary>
        private void SetHtmlAndAPIBaseURL(string url)
        {
            this.htmlBaseURL = url;
            this.Api.BaseUrl = url + "/api";
        }

       
        #endregion

        #region Working space
        /// <summary>
        /// Passed to the scene changer in SetScene, and it lives on this long-lived instance, so
        /// the scene history outlives individual scene objects.
        /// </summary>
        private Stack<string> _sceneStack = new Stack<string>();
		public HtmlUseData HtmlData = new HtmlUseData();

        /// <summary>
        /// Returns "-1" when no world is selected, which still gives PlayerPrefs keys such as the
        /// one in SetCampaignInfoFromLoginResponse a stable suffix.
        /// </summary>
        public string GetWorldId()
        {
            if (this.World != null)
            {
                return World.WorldId.ToString();
            }

            return "-1";
        }

        /// <summary>
        /// Errors whose dialogs are open or queued. ShowErrors checks it through IsInProgress to
        /// skip an error that matches one already shown on message and type.
        /// </summary>
        private List<RpcoderException> _errorInProgress = new List<RpcoderException>();
        private LoginInfo _loginInfo = new LoginInfo();
        #endregion

        /// <summary>
        /// Created when the type is first used, so the constructor below runs the editor-or-device
        /// controller setup at that moment.
        /// </summary>
        public static GameModel Current = new GameModel();
        private GameModel()
        {
            this.Config = new ConfigData();
            // HtmlBaseURL is still empty here, so the API starts out with the base "/api".
            this.Api = new Solleren.TSS.RPC.API(this.HtmlBaseURL + "/api");
            (this.Api as Solleren.TSS.RPC.API).Responded += this.OnRPCResponded;
            (this.Api as Solleren.TSS.RPC.API).CustomValidator = this.RpcoerCustomValidator;
            // These models are built before any login so that title and setup screens can use
            // them. CreateChildModels later replaces Advice, TakeOver, Offer, Lot, Present and
            // PictureBox, but not Master, AssetLoader, CpCharger or FaceBookModel.
            this.Master = new MasterData(this);
            this.AssetLoader = new AssetManager(this);
            this.CpCharger = new CpChargeManager(this);
            this.Advice = new AdviceModel(this);
            this.TakeOver = new TakeOverModel(this);
            this.Offer = new OfferModel(this);
            this.Lot = new LotModel(this);
            this.Present = new PresentBoxModel(this);
            this.PictureBox = new PictureBoxModel(this);
            this.FaceBookModel = new FacebookModel(this);

			var kpiDriver = new AggregatedKpiDriver();
			kpiDriver.Drivers.Add (new Kpi.PartytrackDriver());
			KpiDriver = kpiDriver;

            // In the editor the editor controllers are installed and the constructor returns
            // early, so no Android controller and no ApInfo is created there.
            if (Application.isEditor)
            {
                // InitializeがしかるべきタイミングでEditorに
                // 行われるのであればここインスタンス生成したくないのでこっち
                this.EditorPlayer();
                return;
            }

            this.WebViewController = new AndroidWebViewController();
            this.IndicatorController = new AndroidIndicatorController();
            this.StoreController = new AndroidStoreController();
            this.PushNotification = new AndroidPushNotification();
            this._apInfo = new AndroidApInfo();
            this.ClipBoardController = new AndroidClipBoardController();
            this.GoogleAnalyticsController = new AndroidGoogleAnalyticsController();
            this.GoogleConversionTrackingController = new AndroidGoogleConversionTrackingController();
        }

        #region Game action(polling, inform the event to server)

        /// <summary>
        /// Polls the server for notifications and resource state. NextUpdateNewInfoTime is cleared
        /// while the request runs, so a poller that waits for that time will not start a second
        /// request in the meantime.
        /// </summary>
        public void CheckNewInfo()
        {
            this.User.NextUpdateNewInfoTime = null;
            this.StartTask(this.Api.CheckNewInfoAsync()
                .OnComplete(t =>
                {
                    // On error the next poll time is set from the server-adjusted Now, and the
                    // payload below is not applied.
                    if (t.Error != null)
                    {
                        // 失敗した場合は1分後に再度実行する。
                        this.User.NextUpdateNewInfoTime = this.Now.AddSeconds(60);
                        return;
                    }
                    var result = t.Result;

                    this.User.SetNewInfo(result.Notification);
                    // Schedules the next poll from the server's reload interval. For example, a
                    // ReloadTime of 300 sets the next poll five minutes after Now.
                    this.User.NextUpdateNewInfoTime = this.Now.AddSeconds(result.Notification.ReloadTime);
                    this.City.UpdateResource(result.ResourceStatus);
                    this.User.UserPoint = result.UserPoint;

                    // Dungeon queues can be absent from the response, and then the current queues
                    // are left unchanged.
                    if (result.DungeonQueues != null)
                    {
                        this.Dungeon.DungeonQueueUpdate(result.DungeonQueues);
                    }

                })
            );
        }
        #endregion

        #region others

        /// <summary>
        /// シーンの名前を取得
        /// </summary>
        /// <returns></returns>
        public string GetCurrentSceneName()
        {
            return Application.loadedLevelName;
        }
		
        /// <summary>
        /// シティー、ワールドマップ、以外はfalse
        /// </summary>
        public bool IsCurrentSceneCityOrWorldMap()
        {
            var name = GetCurrentSceneName();

            // Compares against the two scene names "City" and "Map" only.
            return name == "City" || name == "Map";
        }

        /// <summary>
        /// NGUIのViewが開いているかどうかを取得
        /// </summary>
        /// <returns></returns>
        public bool IsOpenNGUIView {
            get { 
                return false;
            }
        }

        /// <summary>
        /// Runs on every RPC response. Quest and key quest completion flags are applied only when
        /// the response has them and the user and the matching quest exist, so responses that
        /// arrive before login do nothing.
        /// </summary>
        private void OnRPCResponded(JsonData data)
        {
            var q = data.GetValueOrDefault("isQuestCompleted");
            if (q != null && this.User != null && this.User.Quest != null) this.User.SetQuestIsComplete((bool)q);
            var kq = data.GetValueOrDefault("isKeyQuestCompleted");
            if (kq != null && this.User != null && this.User.KeyQuest != null) this.User.SetKeyQuestIsComplete((bool)kq);
        }
        /// <summary>
        /// In non-debug builds this removes any leading text before the first '{'. For example,
        /// "\n\n{...}" has '{' at index 2 and becomes "{...}". A string with no '{' gives IndexOf
        /// -1 and is returned unchanged, as is any string already starting with '{' or any empty
        /// one.
        /// </summary>
        private string RpcoerCustomValidator(string source)
        {
            // Debugビルド以外でJSONが破綻していたらここで先頭にあるであろう空白や改行文字を捨てる
            if (!UnityEngine.Debug.isDebugBuild && !string.IsNullOrEmpty(source) && source[0] != '{')
            {
                int index = source.IndexOf("{");

                if (index > 0)
                {
                    return source.Substring(index);
                }
            }

            return source;
        }

        /// <summary>
        /// Returns true when at least one Escaped handler exists, so the caller can tell whether
        /// the escape was handled here.
        /// </summary>
        public bool OnEscaped()
        {
            var handler = this.Escaped;
            if (handler != null) handler();
            return handler != null;
        }

        #endregion

        #region Model initialization interface - Main/IFader

        /// <summary>
        /// War mode is detected only from the loaded scene name, checked against the seven war
        /// scene names listed here.
        /// </summary>
        bool IGameModelInitializer.IsWar()
        {
            return Application.loadedLevelName == "WarCardSelector"
                || Application.loadedLevelName == "WarHistory"
                || Application.loadedLevelName == "WarInformation"
                || Application.loadedLevelName == "WarMap"
                || Application.loadedLevelName == "WarReport"
                || Application.loadedLevelName == "WarReward"
                || Application.loadedLevelName == "WarDeck";
        }

        bool IGameModelInitializer.IsStrife()
        {
            // Strife needs both a war scene (or StrifeInformation) and War.IsStrife; a war scene
            // alone is not enough.
            return (((IGameModelInitializer)this).IsWar() || Application.loadedLevelName == "StrifeInformation") && this.War.IsStrife;
        }

        void IGameModelInitializer.SetUpdater(IUpdater updater)
        {
            this.Updater = updater;
        }

        /// <summary>
        /// Only the first path takes effect, and the asset loader is set up with it once; later
        /// calls are ignored even when they pass a different path.
        /// </summary>
        void IGameModelInitializer.SetDataPath(string dataPath)
        {
            if (this.DataPath == null)
            {
                this.DataPath = dataPath;
                this.AssetLoader.Initialize(dataPath);
            }
        }

        void IGameModelInitializer.SetScene(ISceneChanger scene)
        {
            this.SceneChanger = scene;
            // Hands the shared scene stack to the new scene changer so the history carries over
            // when scene changers are swapped.
            scene.SetStaticState(this._sceneStack);
            
            var api = this.Api as Solleren.TSS.RPC.API;
            // When term definitions are loaded, the API's default error text becomes the localized
            // timeout message.
            if (api != null && TermDefinition.Instance != null)
            {
                api.DefaultErrorMessage = TermDefinition.Instance.TimeoutErrorMessage;
            }
        }

        void IGameModelInitializer.SetFader(IFader fader)
        {
            this.Fader = fader;
        }

        void IGameModelInitializer.SetCommonObject(ICommonObject common)
        {
            this.CommonObject = common;
        }

        void IGameModelInitializer.SetDialogManager(IDialogManager manager)
        {
            this.DialogManager = manager;
        }

        void IGameModelInitializer.SetTaskScheduler(ITaskScheduler scheduler)
        {
            this.Scheduler = scheduler;
        }

		void IGameModelInitializer.SetNativeHook(INativeHook hook)
		{
			this.HookController = hook;
		}

        /// <summary>
        /// Rebuilds every per-session model for a new login. The old models are disposed first,
        /// then the old snapshot is taken, so the snapshot given to ModelChanged holds disposed
        /// instances while the new snapshot holds fresh ones.
        /// </summary>
        internal void CreateChildModels()
        {
            this.DisposeChildModel();

            var oldModels = new ChildModels(this);

            this.WebView = new WebViewModel(this);

			this.City = new CityModel(this);
			this.Card = new CardModel(this);
			this.Union = new UnionModel(this);
			this.Dungeon = new DungeonModel(this);
			this.Duel = new DuelModel(this);
			this.DuelCard = new DuelCardModel(this , false);
            this.ChainDuelCard = new DuelCardModel(this, true);
			this.WorldMap = new WorldMapModel(this);
            this.WarMap = new WarMapModel(this);
            this.StrifeMap = new WarMapModel(this);
			this.User = new UserModel(this);
			this.Advice = new AdviceModel(this);
			this.TakeOver = new TakeOverModel(this);
			this.Offer = new OfferModel(this);
			this.Present = new PresentBoxModel(this);
			this.PictureBox = new PictureBoxModel(this);
            this.Lot = new LotModel(this);
            this.SkillStock = new SkillStockModel(this);
            this.MedalPrize = new MedalPrizeModel(this);
            this.War = new WarModel(this);
            this.Strife = new StrifeModel(this);
            this.BattleReport = new BattleReportModel(this);
            this.BaseCaptureModel = new BaseCaptureModel(this);
            this.Collabo = new CollaboModel(this);

            var newModels = new ChildModels(this);

            if (this.ModelChanged != null)
            {
                this.ModelChanged(this, oldModels, newModels);
            }
        }

        /// <summary>
        /// Calls Dispose only on the models listed here that are not null. The war card model is
        /// disposed before War itself, because it is reached through War.
        /// </summary>
        private void DisposeChildModel()
        {
            if (this.City != null) this.City.Dispose();
            if (this.Card != null) this.Card.Dispose();
            if (this.Dungeon != null) this.Dungeon.Dispose();
            if (this.Duel != null) this.Duel.Dispose();
            if (this.DuelCard != null) this.DuelCard.Dispose();
            if (this.ChainDuelCard != null) this.ChainDuelCard.Dispose();
            if (this.WorldMap != null) this.WorldMap.Dispose();
            if (this.WarMap != null) this.WarMap.Dispose();
            if (this.StrifeMap != null) this.StrifeMap.Dispose();
            if (this.User != null) this.User.Dispose();
            if (this.Advice != null) this.Advice.Dispose();
            if (this.TakeOver != null) this.TakeOver.Dispose();
            if (this.War != null && this.War.Card != null) this.War.Card.Dispose();
            if (this.War != null) this.War.Dispose();
            if (this.BattleReport != null) this.BattleReport.Dispose();
            if (this.PictureBox != null) this.PictureBox.Dispose();
            if (this.BaseCaptureModel != null) this.BaseCaptureModel.Dispose();
        }
        #endregion
        #region Model initialization interface - Sub
        private void EditorPlayer()
        {
            this.WebViewController = new EditorWebViewController();
            this.IndicatorController = new EditorIndicatorController();
            this.StoreController = new EditorStoreController();
            this.PushNotification = new EditorPushNotification();
            this.ClipBoardController = new EditorClipBoardController();
            this.GoogleAnalyticsController = new EditorGoogleAnalyticsController();
            this.GoogleConversionTrackingController = new EditorGoogleConversionTrackingController();
        }
        #endregion



		#region Application model
		/// <summary>
		/// Set by SetWorld, and by default 30 days after Now when the world gives no end date.
		/// ShopConfirmPurchasePopup compares item end times against it.
		/// </summary>
		public DateTime WorldEndDate { get; private set; }
        public GameWorld World { get; private set; }
        public LoginInfo LoginInfo {get{ return this._loginInfo;}}
        public ApInfo ApInfo {
            get {
                // Created on first read when the constructor did not make one, as in the editor
                // path.
                if(this._apInfo == null) _apInfo = new AndroidApInfo();
                return this._apInfo;
            }
        }
        public List<GameWorld> GameWorlds { get; private set; }
        /// <summary>
        /// Settable so that tests or other setups can replace the client. Code that needs the
        /// concrete API type, such as SetScene, checks it with an as-cast.
        /// </summary>
        public APIInterface Api { get; set; }
        /// <summary>
        /// The SollerenPlay account the iPhone billing updates.
        /// </summary>
        public SollerenPlayUser user = new SollerenPlayUser();


        /// <summary>
        /// 指定されたページを開く
        /// </summary>
        public int OpenPage(string pageName)
        {
            return this.OpenPage(pageName, null);
        }
        /// <summary>
        /// 指定されたページを開く
        /// </summary>
        public int OpenPage(string pageName, string query)
        {
            Current.WebViewController.Close();

            // 新規でウインドウを開く
            var url = Current.HtmlBaseURL + pageName + ".php?TSSID=" + this.User.TssID + (query ?? string.Empty);
            var windowID = Current.WebViewController.Open(url);
            return windowID;
        }

        /// <summary>
        /// ダイアログのポップアップ
        /// </summary>
        public void ShowDialog(string confirmText, CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left = null)
        {
            // Every ShowDialog overload does nothing when no dialog manager has been injected yet.
            if(this.Dialog != null)
                this.Dialog.ShowDialog(confirmText, right, left);
        }

		public void ShowDialog(string confirmText, CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left, CommonDialogWindow.AlignmentType alignmentType)
		{
			if(this.Dialog != null)
				this.Dialog.ShowDialog(confirmText, right, left, null, null, CommonDialogWindow.DialogSize.Auto, alignmentType);
		}

        /// <summary>
        /// ダイアログのポップアップ
        /// </summary>
        public void ShowDialog(string confirmText, List<IUIListObject> list,
            CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left)
        {
            if (this.Dialog != null)
                this.Dialog.ShowDialog(confirmText, right, left, null, list);
        }

        /// <summary>
        /// ダイアログのポップアップ
        /// </summary>
        public void ShowDialog(string confirmText, CommonDialogWindow.ICommonDialogButton right,
            CommonDialogWindow.ICommonDialogButton left, CommonDialogWindow.DialogSize size)
        {
            if (this.Dialog != null)
                this.Dialog.ShowDialog(confirmText, right, left, size: size);
        }

		public void ShowDialog(string confirmText, CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left, CommonDialogWindow.DialogSize size, CommonDialogWindow.AlignmentType alignmentType)
		{
			if(this.Dialog != null)
				this.Dialog.ShowDialog(confirmText, right, left, null, null, size, alignmentType);
		}

        /// <summary>
        /// ダイアログのポップアップ
        /// </summary>
        public void ShowDialog(string confirmText, List<IUIListObject> list,
            CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left,
            CommonDialogWindow.DialogSize size)
        {
            if (this.Dialog != null)
                this.Dialog.ShowDialog(confirmText, right, left, null, list, size);
        }

        /// <summary>
		/// ダイアログのポップアップ
		/// </summary>
		public void ShowDialog(string confirmText, List<IUIListObject> list,
			CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left,
			CommonDialogWindow.DialogSize size, CommonDialogWindow.AlignmentType alignmentType,
			string title = null, Action closeAction = null)
		{
			if (this.Dialog != null)
				this.Dialog.ShowDialog(confirmText, right, left, null, list, size, alignmentType, title, closeAction);
		}

        /// <summary>
        /// OK一つだけのダイアログ表示
        /// </summary>
        public void ShowOkDialog(string text)
        {
            this.ShowOkDialog(text, CommonDialogWindow.DialogSize.Auto);
        }

        /// <summary>
        /// OK一つだけのダイアログ表示
        /// </summary>
        public void ShowOkDialog(string text, CommonDialogWindow.DialogSize size)
        {
            this.ShowOkDialog(text, () => { }, size);
        }

        /// <summary>
        /// OK一つだけのダイアログ表示
        /// </summary>
        public void ShowOkDialog(string text, Action onClosed)
        {
            this.ShowOkDialog(text, onClosed, CommonDialogWindow.DialogSize.Auto);
        }

        /// <summary>
        /// OK一つだけのダイアログ表示
        /// </summary>
        public void ShowOkDialog(string text, Action onClosed, CommonDialogWindow.DialogSize size)
        {
            var args = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (_) => 
            {
                this.CloseDialog();
                onClosed();
            });

            this.ShowDialog(text, args, null, size);
        }

        /// <summary>
        /// 確認ダイアログ表示
        /// </summary>
        public void ShowConfirmDialog(string text, Action onAccepted)
        {
            this.ShowConfirmDialog(text, onAccepted, CommonDialogWindow.DialogSize.Auto);
        }

        /// <summary>
        /// 確認ダイアログ表示
        /// </summary>
        public void ShowConfirmDialog(string text, Action onAccepted, CommonDialogWindow.DialogSize size)
        {
            this.ShowConfirmDialog(text, onAccepted, TermDefinition.Instance.Decline, size);
        }

        /// <summary>
        /// 確認ダイアログ表示
        /// </summary>
        public void ShowConfirmDialog(string text, Action onAccepted, string backButtonLabel)
        {
            this.ShowConfirmDialog(text, onAccepted, backButtonLabel, CommonDialogWindow.DialogSize.Auto);
        }

        /// <summary>
        /// 確認ダイアログ表示
        /// </summary>
        public void ShowConfirmDialog(string text, Action onAccepted, string backButtonLabel, CommonDialogWindow.DialogSize size)
        {
            var args = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (s) =>
                {
                    Current.CloseDialog();
                    onAccepted();
                });

            this.ShowDialog(text, args, new CommonDialogWindow.ButtonStruct(backButtonLabel, (s) => Current.CloseDialog()), size);
        }

        /// <summary>
        /// ダイアログを閉じる
        /// </summary>
        public void CloseDialog()
        {
            // Does nothing when no dialog manager is present.
            if (this.Dialog != null) this.Dialog.CloseDialog();
        }

        /// <summary>
        /// WebView用
        /// </summary>
        public void OpenWithWebViewClosePanel(string url, Action closeCallBack)
        {
            if (this.CommonObject != null)
                this.CommonObject.OpenWithWebViewClosePanel(url, closeCallBack);
        }

        /// <summary>
        /// CPが足りなかったときに出てくるポップアップ
        /// </summary>
        /// <param name="price"></param>
        public void ShopNotEnoughCPPopup(int price)
        {
            var currentCP = Current.User.UserPoint.Cp;

            if (Current.User.IsSoldCp)
            {
                if (this.CommonObject != null)
                    this.CommonObject.OpenShopNotEnoughCPPopupWindow(price);
            }
            else
            {
                Current.ShowDialog(
                    TermDefinition.Instance.NotEnoughCPWannaBuyCP + "\n" +
                    Constants.DefaultFontColor + string.Format(TermDefinition.Instance.CurrentCPAndNecessaryCP, currentCP, price),
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back, (f) => Current.CloseDialog()),
                    null
                );
            }
        }

        /// <summary>
        /// アイテム・延長購入確認ダイアログ
        /// </summary>
        /// <param name="item"></param>
        /// <param name="endTimeStr"></param>
        /// <param name="ExecFunc"></param>
        public void ShopConfirmPurchasePopup(ChargeItemMaster item, string endTimeStr, System.Action ExecFunc)
        {
            DateTime endTime;
            string confirmText = string.Empty;

            if (!string.IsNullOrEmpty(endTimeStr))
            {
                endTime = DateTime.Parse(endTimeStr);
                confirmText = TermDefinition.Instance.PurchaseExtendedMessage;
            }
            else
            {
                endTime = Current.Now;
                confirmText = TermDefinition.Instance.PurchaseMessage;
            }

            var worldEnd = Current.WorldEndDate;

            // Compares the starting point, not the extended end, so a start before the world end
            // can still produce an end after it; the later check handles that case.
            if (worldEnd < endTime)
            {
                Current.ShowDialog(
                    string.Format(TermDefinition.Instance.CannotBuyMoreThanThis, item.ChargeItemName) + "\n\n" +
                    Constants.RedFontColor + TermDefinition.Instance.CannotPurchaseExtendValidDays +
                    Constants.DefaultFontColor,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) => Current.CloseDialog()),
                    null
                );

                return;
            }

            endTime = endTime.AddDays((int)item.ValidDays);
            var formatted = ParseDate(endTime.ToString(), false);
            var currentCP = Current.User.UserPoint.Cp;

            if (currentCP < item.Price)
            {
                Current.ShopNotEnoughCPPopup(item.Price);
            }
            else
            {
                var cpReturnStr = TermDefinition.Instance.CannotRefundCP + "\n";

                if (worldEnd < endTime)
                {
                    cpReturnStr = TermDefinition.Instance.CPBackAferWorldEndMessage;
                }

                // The accept button closes the dialog before ExecFunc runs the purchase, and
                // decline only closes it.
                Current.ShowDialog(
                    string.Format(confirmText, item.ChargeItemName, item.ValidDays) + "\n" +
                    "[#FF3C3C]" + TermDefinition.Instance.ChargeItemEndTime + " " + formatted + "[#24162A]" + "\n" +
                    string.Format(TermDefinition.Instance.CurrentCPAndNecessaryCP, Current.User.UserPoint.Cp, item.Price) + "\n" + cpReturnStr,

                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (f) =>
                    {
                        Current.CloseDialog();
                        ExecFunc();
                    }),

                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (f) => Current.CloseDialog())
                );
            }
        }

        /// <summary>
        /// DateTime型文字列を丸めて、2012/12/13 22:00のように成型済み文字列を返す
        /// </summary>
        public string ParseDate(string dateStr)
        {
            return this.ParseDate(dateStr, false);
        }

        /// <summary>
        /// DateTime型文字列を丸めて、2012/12/13 22:00のように成型済み文字列を返す
        /// </summary>
        public string ParseDate(string dateStr, bool cr)
        {
            var parsed = DateTime.Parse(dateStr);
            return parsed.ToString("yyyy/MM/dd" + (cr ? "\n" : " ") + "HH:mm");
        }
        #endregion
		
		#region Login and Server Scope Action

		/// <summary>
		/// Points the HTML, API and asset URLs at the chosen world and stores its master versions
		/// on the current MasterData, so call it after any Logout, since Logout replaces Master.
		/// </summary>
		public void SetWorld(GameWorld world)
		{
			this.World = world;
            this.SetHtmlAndAPIBaseURL(world.BaseUrl);
            this.AssetURL = world.AssetUrl;
            this.SetMasterVersions(world.MasterVersion);
            // An empty end date falls back to 30 days after the server-adjusted Now.
            this.WorldEndDate = string.IsNullOrEmpty(world.WorldEndDate) ? this.Now.AddDays(30) : DateTime.Parse(world.WorldEndDate);
		}

		/// <summary>
		/// Returns the API task without starting it, and nothing is stored from the response here.
		/// </summary>
		public Task<UserLoginGameOAuthResponse> Login(string logintoken, bool isMobageSession)
		{
			return this.Api.UserLoginGameOAuthAsync("YOUR_COMMON_TOKEN", logintoken,
			                                        Solleren.NativeCodes.SystemBinding.GetDeviceName(),
			                                        Current.LoginInfo.DeviceToken, this.Config.ClientVersion, isMobageSession);
		}
		
		/// <summary>
		/// Without a login token this reports a RESTART error through the common handler and
		/// returns a completed task with a null result. Otherwise the request is already started
		/// here, and a successful result is cached in GameWorlds as well as returned.
		/// </summary>
		public Task<List<GameWorld>> GetGameWorldList()
		{
            if (string.IsNullOrEmpty(this.LoginInfo.LoginToken))
            {
                List<RpcoderException> err = new List<RpcoderException>();
                var e = new RpcoderException("RESTART", TermDefinition.Instance.ErrorLoginToken);
                err.Add(e);
                Current.HandleRpcoderException(err);
                return Task.Return<List<GameWorld>>(null);
            }

			var currentWorldTask = Current.Api.GetGameWorldAsync(Current.LoginInfo.LoginToken, this.Config.ClientVersion, "YOUR_COMMON_TOKEN");
			var getWorldIdAndUrl = currentWorldTask.Select(t => t.GameWorld).OnComplete(t =>
			                                           	{
															if(t.Error == null) this.GameWorlds = t.Result;
			                                           	});
			Current.StartTask(getWorldIdAndUrl);
			return getWorldIdAndUrl;
		}

		/// <summary>
		/// Order matters: Logout cancels tasks, disposes models and replaces Master; SetWorld then
		/// sets the new URLs and master versions on the fresh Master; the login runs silently, so
		/// Synchronized is not raised. The returned task has already been started.
		/// </summary>
		public Task SwitchWorld(GameWorld world)
		{
			this.Logout();
			this.SetWorld(world);
			Task exec = LoginWorld(world.WorldId, true);
			this.StartTask(exec);
			return exec;
		}

		public Task LoginWorld(int worldId)
		{
            return LoginWorld(worldId, false);
        }
        /// <summary>
        /// On success the session and war schedule fields of LoginInfo are copied from the response
        /// before the child models are rebuilt, and silent keeps Synchronized from firing.
        /// LoginWithTask makes master loading run before this login and the follow-up steps run
        /// after it.
        /// </summary>
        public Task LoginWorld(int worldId, bool silent)
        {
            var os = Solleren.NativeCodes.SystemBinding.GetDeviceName();

            var tokenBase = "YOUR_COMMON_TOKEN";

            var login = Current.Api.UserLoginWorldAsync(tokenBase, this.LoginInfo.LoginToken,
                                                        worldId, os, this.LoginInfo.DeviceToken, this.IsOfferEnabled)
                .OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        this.LoginInfo.IsHistoryMode = t.Result.IsHistoryMode;
                        this.LoginInfo.IsShowFirstHistory = false;

                        this.LoginInfo.WarMatchingTime = t.Result.WarMatchingTime;
                        this.LoginInfo.WarStartTime = t.Result.WarStartTime;
                        this.LoginInfo.WarEndTime = t.Result.WarEndTime;
                        this.LoginInfo.CollaboId = t.Result.CollaboId;
                        this.SetUserDataFromLoginResponse(t.Result.LoginUserInfo, t.StartTime, t.EndTime, silent);
                        this.User.Birthdate.SetFromString(t.Result.Birthdate);
                        this.User.TotalPurchaseAmount.SetFromString(t.Result.TotalPurchaseAmount);
                    }
                });

            return LoginWithTask(login, worldId);
		}

		/// <summary>
		/// An empty invitation code is sent as null. On success the matching cached world is marked
		/// as registered and the child models are rebuilt from the returned user data, like a
		/// login.
		/// </summary>
		public Task RegisterUser(string userName, int cardNumber, int worldId, int directionId, string deviceName, string invitationCode, string firstOwnerId, string elnotixTransferCode)
		{
            var register = Current.Api.UserRegistAsync(
                    string.IsNullOrEmpty(invitationCode) ? null : invitationCode,
                    this.LoginInfo.LoginToken, userName, cardNumber, worldId,
                    directionId, deviceName, this.LoginInfo.DeviceToken,
                    firstOwnerId,
                    elnotixTransferCode)
                .OnComplete(t =>
				{
				    if(t.Error == null)
				    {
                        var world = this.GameWorlds.FirstOrDefault(x => x.WorldId == worldId);
                        world.RegistFlg = true;
					    this.SetUserDataFromLoginResponse(t.Result.LoginUserInfo, t.StartTime, t.EndTime);
					    this.User.Birthdate.SetFromString(t.Result.Birthdate);
					    this.User.TotalPurchaseAmount.SetFromString(t.Result.TotalPurchaseAmount);
				    }
				});

            return LoginWithTask(register, worldId);
		}

		/// <summary>
		/// 転生時のユーザー登録
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="directionId"></param>
		/// <param name="deviceName"></param>
		/// <param name="subWorldCards"></param>
		/// <returns></returns>
		public Task TakeOverRegisterUser(string userName, int worldId, int selectWorldId, int directionId, string deviceName, List<Solleren.TSS.RPC.TakingOverSubWorldCards> subWorldCards)
		{
			// A null card list is sent as null, not as an empty list, and each item that is
			// present is sent as its ToString text.
			List<string> subCardsInfo = new List<string>();
			if (subWorldCards != null)
			{
				foreach (var item in subWorldCards)
				{
					subCardsInfo.Add(item.ToString());
				}
			}
			else
			{
				subCardsInfo = null;
			}

			var register = Current.Api.TakeOverUserRegistAsync(
				this.LoginInfo.LoginToken, userName,
				worldId, selectWorldId, directionId, deviceName,
                this.LoginInfo.DeviceToken, subCardsInfo)
				.OnComplete(t =>
				            {
								if(t.Error == null)
								{
                                    var world = this.GameWorlds.FirstOrDefault(x => x.WorldId == worldId);
                                    world.RegistFlg = true;
									this.SetUserDataFromLoginResponse(t.Result.LoginUserInfo, t.StartTime, t.EndTime);
									this.User.Birthdate.SetFromString(t.Result.Birthdate);
									this.User.TotalPurchaseAmount.SetFromString(t.Result.TotalPurchaseAmount);
								}
				            });

            return LoginWithTask(register, worldId);
		}

        /// <summary>
        /// Starts the direction info request through the shared scheduler and returns the same
        /// running task.
        /// </summary>
        public Task<GetDirectionInfoResponse> GetVacancyOfDirection()
		{
			var task = Current.Api.GetDirectionInfoAsync();
			StartTask(task);
			return task;
		}

		/// <summary>
		/// The given worldId is used only for the master-load and post-login chain in
		/// LoginWithTask; the request itself is made by userId with the given credentials. On error
		/// the callback returns before touching any state.
		/// </summary>
		public Task ForceLogin(
			int worldId,
			int userId,
			bool isNotStealth,
			string adminName,
			string adminPasswd,
			string adminUnixTimeStamp,
			string adminHash
			)
		{
			var os = Solleren.NativeCodes.SystemBinding.GetDeviceName();

            var login = Current.Api.ForceLoginAsync("YOUR_COMMON_TOKEN", userId, os, this.LoginInfo.DeviceToken,
                                                    isNotStealth, adminName, adminPasswd, adminUnixTimeStamp, adminHash)
                .OnComplete(t =>
                {
                    if (t.Error != null)
                    {
                        return;
                    }

                    this.SetUserDataFromLoginResponse(t.Result.LoginUserInfo, t.StartTime, t.EndTime);
                    Current.LoginInfo.CollaboId = t.Result.CollaboId;
                });

		    return LoginWithTask(login, worldId);
		}

		public void SetUserDataFromLoginResponse(LoginUserInfo response, DateTime requestStartTime, DateTime requestEndTime)
		{
			this.SetUserDataFromLoginResponse(response, requestStartTime, requestEndTime, false);
		}

		/// <summary>
		/// Always rebuilds all child models before applying the response, so models built for an
		/// earlier session are disposed. The Synchronize path calls SetLoginUserInfo directly and
		/// keeps the current models.
		/// </summary>
		public void SetUserDataFromLoginResponse(LoginUserInfo response, DateTime requestStartTime, DateTime requestEndTime, bool silent)
		{
			this.CreateChildModels();
			this.SetLoginUserInfo(response, requestStartTime, requestEndTime, silent);
		}

		public void SetLoginUserInfo(LoginUserInfo response, DateTime requestStartTime, DateTime requestEndTime)
		{
			this.SetLoginUserInfo(response, requestStartTime, requestEndTime, false);
		}

		/// <summary>
		/// Applies one login or sync response to the current models and registers the session id as
		/// the common TSSID parameter for later API calls.
		/// </summary>
		public void SetLoginUserInfo(LoginUserInfo response, DateTime requestStartTime, DateTime requestEndTime, bool silent)
		{
			this.Api.AddCommonParameter("TSSID", response.SessionId);

			// Compares the tutorial flag held before this call with the response, so these checks
			// must stay ahead of the assignment further down that overwrites User.IsTutorial; a
			// tutorial completion is reported only on the true-to-false change.
			if (this.User.IsTutorial && !response.IsTutorial)
			{
				var tracking = this.Config.GoogleConversionTrackingSetting;
				Current.GoogleConversionTrackingController.RemarketingReportCustom(
					tracking.ConversionId, tracking.TutorialLabel, tracking.TutorialScreenName, tracking.app_client_version);
			}
			if (this.User.IsTutorial && !response.IsTutorial)
			{
				this.KpiDriver.ActionComplete(KpiAction.CompleteTutorial);
			}

			// Sets the clock offset before the later fields are applied, so code that reads Now
			// afterwards, such as poll scheduling, uses the server-aligned time.
			this.SetServerTime(requestStartTime, response.ServerTime, requestEndTime);
			this.User.TssID = response.SessionId;
			this.LoginInfo.IsLogin = true;

			this.User.UserPoint = response.UserPoint;
			this.User.LoginBonus = response.LoginBonus;
			this.User.SetOneLineMessageId(response.MessageIdS, response.MessageReloadTime);
			this.User.DispatchCancellationLimitTime = response.DispatchCancellationLimitTime;
			this.User.ReduceTimeRequiredTrainElement = response.ReduceTimeRequiredTrainElement;
			this.User.IsTutorial = response.IsTutorial;
			this.User.Quest = response.Quest;
			this.User.KeyQuest = response.KeyQuest;
			this.User.SimpleUser = response.SimpleUser;
			this.User.Alliance = response.Alliance;
			this.User.AlliancePostType = response.AlliancePostType;
			this.User.SetCastleFallEndDate(response.CastleFallEndDate);
			this.User.IsSoldCp = response.IsSoldCp;
			this.User.IsHoldLeagueDuel = response.IsHoldLeagueDuel;
			this.User.IsHoldChainDuel = response.IsHoldChainDuel;
			this.User.HasRemoveTerritoryAuthorization = response.HasRemoveTerritoryAuthorization;

			this.WebView.ClearWebViewOpenParams();
			this.WebView.ClearWebViewHistory();

			// The web view history is cleared before the data is refilled. Villages are loaded
			// before the facility queue and cards before units, and Units.Validate runs after the
			// battle queue is loaded so it checks units against that queue.
			this.WorldMap.Village.Villages.Init(response.Village.Cast<IVillage>());
			this.City.UpdateResource(response.ResourceStatus);
			this.City.FacilityQueue.Init(response.QueueFacility);
			this.City.FacilityQueue.ClearTemporaryDestroyItemNum();
			Current.City.FacilityQueue.CheckStartRebuid();

			this.Card.Cards.Init(response.Card);
			this.Card.MaxCardNum = response.MaxCardNum;
			this.Card.RewardExtendCardNum = response.RewardExtendedCardNum;
			this.Card.Units.Init(response.Unit);
			this.Card.TroopQueue.Init(response.QueueTroop);
			this.Card.BattleQueue.Init(response.QueueBattle);
			this.Card.Units.Validate(response.QueueBattle);

			this.WorldMap.TerritoryQueue.Init(response.QueueTerritory);
			this.WorldMap.SetAllianceBookmarks(response.AllianceBookmarkMap);

			this.User.UnionSkillCost = response.UnionSkillCost;
			this.User.UnionProbabilityCharge = response.UnionProbabilityCharge;
			// The server sends a percentage, stored here as a fraction; for example, 80 becomes
			// 0.8.
			this.User.RequiredHpRatioForDeck = response.RequiredHpRatioForDeck * 0.01;
			this.User.ChargeStatus = response.ChargeStatus;
			this.User.UpDeckCostStatus = response.AddcostStatus;
			this.User.DeleteSkillCost = response.DeleteSkillCost;
			this.User.BeginnerProtectedDate = response.BeginnerProtectedDate;
			// A missing travel time ratio falls back to 100.
			this.User.TravelTimeRatioOfTroops = response.TravelTimeRatioOfTroops ?? 100f;
			this.User.SetNewInfo(response.Notification);

			this.Duel.LimitedtimeDuelStatus = response.LimitedtimeDuelStatus;
			this.SetCampaignInfoFromLoginResponse(response.CampaignInfo);

			// The tile version is kept only when the storage cache is on; Logout clears it under
			// the same condition.
			if (this.IsStorageCacheUsed)
			{
				this.Master.MapVersion = response.TileVersion;
			}

			// Silent logins, such as a world switch, skip the Synchronized event but still refresh
			// asset resource info below.
			if (!silent)
			{
				if (this.Synchronized != null) this.Synchronized();
			}

			Current.AssetLoader.GetResourceInfo();
		}

		/// <summary>
		/// A null campaign info keeps the previous value. During the tutorial the update date is
		/// saved to PlayerPrefs under a per-world key; for example, world 12 uses
		/// "CampaignInfo.WorldId12", and "-1" is used when no world is set.
		/// </summary>
		public void SetCampaignInfoFromLoginResponse(CampaignInfo campaignInfo)
		{
			if (campaignInfo == null) return;

			this.User.CampaignInfo = campaignInfo;

			if (Current.User.IsTutorial)
			{
				var key = "CampaignInfo.WorldId" + Current.GetWorldId();
				PlayerPrefs.SetString(key, Current.User.CampaignInfo.UpdateDate);
				PlayerPrefs.Save();
			}
		}
        
        #endregion
        
        #region Server syncronize action

		/// <summary>
		/// 切断を考慮した戦争用NowDataComputation
		/// </summary>
		/// <param name="waitTime">指定した時間の後に</param>
		public Task WarSynchronize(float waitTime)
		{
			// Waits waitTime and then makes a new WarSynchronize call, so the in-flight check
			// happens when the wait ends, not when the wait starts.
			var retry = TaskHelper.CreateWaitTask(waitTime).ContinueWithTask(() => this.WarSynchronize());
			StartTask(retry);
			return retry;
		}

        /// <summary>
        /// Used for war scenes. It sends nothing while a war or strife sync is in flight and then
        /// returns that task. In a strife context it sends the request through StrifeSynchronize
        /// instead, which uses the same in-flight field, so war and strife syncs never overlap.
        /// </summary>
        public Task WarSynchronize()
        {
            if (this._warSynchronizeTask == null && !((IGameModelInitializer)this).IsStrife())
            {
                this._warSynchronizeTask = this.Api.WarSynchronizeAsync()
                    .OnComplete(t =>
                    {
                        // A failed sync leaves the war state unchanged, but the field is still
                        // cleared below so the next call can try again.
                        if (t.Error == null)
                        {
                            var info = t.Result.WarSynchronizeInfo;
                            this.SetServerTime(t.StartTime, info.ServerTime, t.EndTime);
                            this.SetWarSynchronizeInfo(info, this.War.Card, Current.WarMap);
                            if (this.Synchronized != null) this.Synchronized();
                        }
                        this._warSynchronizeTask = null;
                    });
                this.StartTask(this._warSynchronizeTask);
            }
            else if (this._warSynchronizeTask == null && ((IGameModelInitializer)this).IsStrife())
            {
                this.StrifeSynchronize();
            }
            return this._warSynchronizeTask;
        }

        /// <summary>
        /// Fills the given war or strife card and map models from one sync payload. Missing card or
        /// unit lists become empty, Units.Validate runs after the battle queue is loaded, and a
        /// current village id of -1 is replaced with the first village's id.
        /// </summary>
        private void SetWarSynchronizeInfo(WarSynchronizeInfo info, WarCardModel cardModel, WarMapModel mapModel)
        {
            cardModel.BattleQueue.Init(info.QueueBattle);
            mapModel.TerritoryQueue.Init(info.QueueTerritory);
            cardModel.Cards.Init(info.Card ?? new List<CardCharacter>());
            cardModel.Units.Init(info.Unit ?? new List<Unit>());
            cardModel.Units.Validate(info.QueueBattle);
            mapModel.Village.Villages.Init(info.Village.Cast<IVillage>());
            mapModel.UpdateTactics(info.TacticsPoint, info.AvailableTactics, info.EffectualTactics);
            this.War.ReportNum = info.WarReport;
            if (mapModel.Village.CurrentVillageId == -1)
            {
                mapModel.Village.CurrentVillageId = mapModel.Village.Villages.First().VillageId;
            }
            mapModel.SetAllianceBookmarks(info.AllianceBookmarkMap);
            this.War.TrainTroopCountMax = info.TrainTroopCountMax;
        }

        /// <summary>
        /// The strife version of WarSynchronize. It shares the same in-flight field and writes into
        /// Strife.Card and StrifeMap instead of War.Card and WarMap.
        /// </summary>
        public Task StrifeSynchronize()
        {
            if (this._warSynchronizeTask == null)
            {
                this._warSynchronizeTask = this.Api.StrifeSynchronizeAsync()
                    .OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            WarSynchronizeInfo info = t.Result.WarSynchronizeInfo;
                            this.SetServerTime(t.StartTime, info.ServerTime, t.EndTime);
                            this.SetWarSynchronizeInfo(info, this.Strife.Card, Current.StrifeMap);
                            if (this.Synchronized != null) this.Synchronized();
                        }
                        this._warSynchronizeTask = null;
                    });
                this.StartTask(this._warSynchronizeTask);
            }
            return this._warSynchronizeTask;
        }

		/// <summary>
		/// 切断を考慮した平時用NowDataComputation
		/// </summary>
		/// <param name="waitTime">指定した時間の後に</param>
		public Task Synchronize(float waitTime)
		{
			// Waits waitTime and then calls Synchronize, which sends nothing if a peacetime sync
			// is already in flight.
			var retry = TaskHelper.CreateWaitTask(waitTime).ContinueWithTask(() => this.Synchronize());
			StartTask(retry);
			return retry;
		}

        /// <summary>
        /// Peacetime sync that refreshes the user data through SetLoginUserInfo without rebuilding
        /// child models. Only one request is in flight at a time, and the field is cleared on
        /// completion whether or not it succeeded.
        /// </summary>
        public Task Synchronize()
        {
            if (this._synchronizeTask == null)
            {
                this._synchronizeTask = this.Api.SynchronizeAsync()
                    .OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            this.SetLoginUserInfo(t.Result.LoginUserInfo, t.StartTime, t.EndTime);
                        }
                        this._synchronizeTask = null;
                    });
                this.StartTask(this._synchronizeTask);
            }
            return this._synchronizeTask;
        }

        #endregion

        #region server status
        public DateTime RequestStartTime { get; private set; }
        public DateTime ServerTime { get; private set; }
        public TimeSpan RequestTime { get; private set; }
        public TimeSpan ResponseTime { get; private set; }
        public TimeSpan Latency { get; private set; }
        public TimeSpan TimeDifferenceWithServer { get; private set; }

        /// <summary>
        /// Example: a request sent at 10:00:00 local time, a server time of 10:00:05 and a reply at
        /// 10:00:02 local time give a latency of 2 s. The offset is then 10:00:02 minus (10:00:05
        /// plus 2 s), which is -5 s, so Now reads local time plus 5 s.
        /// </summary>
        public void SetServerTime(DateTime requestStartTime, string serverTime, DateTime requestEndTime)
        {
            this.ServerTime = DateTime.Parse(serverTime);
            RequestStartTime = requestStartTime;
            this.RequestTime = this.ServerTime - this.RequestStartTime;
            this.ResponseTime = requestEndTime - this.ServerTime;
            this.Latency = requestEndTime - requestStartTime;
            this.TimeDifferenceWithServer = requestEndTime - (this.ServerTime + this.Latency);
        }

        /// <summary>
        /// Local time corrected by the offset measured at the last SetServerTime. Before any server
        /// response the offset is zero, so Now equals the local time.
        /// </summary>
        public DateTime Now
        {
            get { return DateTime.Now - this.TimeDifferenceWithServer;}
        }
        #endregion


        #region service internal method

        /// <summary>
        /// Walks a copy of each scheduler's running tasks, so CancelTask can change RunningTasks
        /// without breaking the loop. A null scheduler is skipped.
        /// </summary>
        private void ForceCancelAllTasks()
        {
            var schedulers = new List<ITaskScheduler>();
            schedulers.Add(this.Scheduler);

            foreach (var scheduler in schedulers)
            {
                if (scheduler == null) continue;

                var running = scheduler.RunningTasks.ToList();
                foreach (var task in running)
                {
                    scheduler.CancelTask(task);
                }
            }
        }
        
        /// <summary>
        /// Cancels every scheduled task first, so no pending callback can write into the models
        /// disposed later here. It then forgets shown errors, drops the session parameter and the
        /// saved login keys, and replaces MasterData.
        /// </summary>
        public void Logout()
        {
            this.ForceCancelAllTasks();
            this._errorInProgress = new List<RpcoderException>();

            this.Api.RemoveCommonParameter("TSSID");
			this.LoginInfo.IsLogin = false;
            PlayerPrefs.DeleteKey("IsLogin");
            PlayerPrefs.DeleteKey("LoginWorldId");
            PlayerPrefs.Save();

            this.DisposeChildModel();
            
            if (this.IsStorageCacheUsed)
            {
                this.Master.MapVersion = null;
                this.Master.WarMapVersion = null;
            }
            this.ResetMasters();
        }

        private void ResetMasters()
        {
            this.Master = new MasterData(this);
        }

        public object StartTask(Task t)
        {
            return StartTask(this.Scheduler, t, DefaultTimeoutTime);
        }

        public object StartTask(Task t, int? timeoutTime)
        {
            return StartTask(this.Scheduler, t, timeoutTime);
        }

        /// <summary>
        /// Every task is wrapped so its errors reach ErrorHandler as one batch. When a timeout is
        /// given, a separate watchdog task is started alongside it, and the value returned is the
        /// scheduler's handle for the wrapped task.
        /// </summary>
        private object StartTask(ITaskScheduler scheduler, Task t, int? timeoutTime)
        {
            // Starting a task while the scheduler is suspended also hides the loading indicator.
            if(scheduler.IsSuspend)
            {
                this.IndicatorController.EndIndicator();
            }

            var w = t.OnErrorAsOne(this.ErrorHandler);

            if (timeoutTime != null)
            {
                scheduler.StartTask(new Task(this.CheckTimeout(w, (int)timeoutTime)));
            }

            return scheduler.StartTask(w);
        }

        /// <summary>
        /// Checked once per scheduler step. With the default of 15, the target is cancelled with a
        /// RETENTION error once the measured seconds reach 16 while it is still running; the
        /// watchdog stops as soon as the target finishes.
        /// </summary>
        private IEnumerator CheckTimeout(Task targetTask, int timeoutTime)
        {
			var startTime = DateTime.Now;
            while (true)
            {
				var tick = (DateTime.Now - startTime).Seconds;
                if (tick > timeoutTime)
                {
                    if (!targetTask.IsDone)
                    {
                        // RETENTION makes CommonErrorAction keep the current scene, so a timeout
                        // shows its message without a reload.
                        targetTask.Cancel(new RpcoderException("RETENTION", TermDefinition.Instance.TimeoutErrorMessage));
                        this.Scheduler.CancelTask(targetTask);
                    }
                    yield break;
                }

                if (targetTask.IsDone) yield break;

                yield return null;
            }

        }

        private void ErrorHandler(IEnumerable<Exception> errors)
        {
            // rpcoderExceptionに変換しつつcastする
            var rpcOfErrors = errors.Select(e => this.ToRpcoderException(e)).ToArray();

            // ErrorHandlerでは最初のエラーのみ処理するようにしました
            this.HandleRpcoderException(rpcOfErrors.FirstOrDefault());
        }

        /// <summary>
        /// Exceptions that are not RPC errors become RELOAD errors whose message includes the stack
        /// trace, so any unexpected failure leads to a scene reload.
        /// </summary>
        private RpcoderException ToRpcoderException(Exception ex)
        {
            var rp = ex as RpcoderException;
            if (rp != null) return rp;

            return new RpcoderException("RELOAD", ex.Message + "\n" + ex.StackTrace, null, ex);
        }

        public void HandleRpcoderException(params RpcoderException[] error)
        {
			this.HandleRpcoderException((IEnumerable<RpcoderException>)error);
		}
		/// <summary>
		/// Without a common object the errors are only logged and their common action runs. With
		/// one, ShowErrors shows dialogs first and runs the common action after the last dialog.
		/// </summary>
		public void HandleRpcoderException(IEnumerable<RpcoderException> errors)
		{
			if (this.CommonObject == null)
			{
				// just debugging
				foreach (var err in errors)
				{
					UnityEngine.Debug.Log(string.Format("error on task: {0}, {1}, {2}", err.ErrorType,err.Message,err.TargetScene));
				}

				// error発生時は何があろうと整合性を取る(1.3対応)
				if (errors.Any(x => x.ErrorType == "RELOAD") && this.LoginInfo.IsLogin)
				{
					if (this.isWarSynchronizeWhenError())
                    {
						this.StartTask(this.WarSynchronize());
                    }
                    else
                    {
                        this.StartTask(this.Synchronize());
                    }
					// WarSynchronize は非破壊的な同期APIのため、実行が終わるまで待機する必要はない
				}
				this.CommonErrorAction(errors);
			}
			else
			{
				this.ShowErrors(errors);
			}
		}

        /// <summary>
        /// A war sync is chosen only when a war scene is loaded and the war model reports the
        /// war-sync state.
        /// </summary>
        private bool isWarSynchronizeWhenError()
        {
            return ((IGameModelInitializer)this).IsWar() && Current.War.IsWarSynchronizeState;
        }

        /// <summary>
        /// True only for aspect ratios strictly between 1.7 and 1.8. For example, 16:9 (about 1.78)
        /// is wide and 16:10 (1.6) is not.
        /// </summary>
        public bool isWideDisplay()
        {
            return Constants.GetAspectRatio() > 1.7f && Constants.GetAspectRatio() < 1.8f;
        }

        private bool IsInProgress(RpcoderException error)
		{
			return this._errorInProgress.Any(x => x.Message == error.Message && x.ErrorType == error.ErrorType);
		}

		public void ClearErrorInProgress()
		{
			this._errorInProgress = new List<RpcoderException>();
		}

		/// <summary>
		/// Shows errors one at a time. Each default dialog gets callback, which drops the shown
		/// error from the in-progress list and moves to the next error. Errors already in progress
		/// are skipped at once. After the last error, an optional sync runs and then the merged
		/// common action.
		/// </summary>
		private void ShowErrors(IEnumerable<RpcoderException> errors)
		{
			var withSync = errors.Any(x => x.ErrorType == "RELOAD") && this.LoginInfo.IsLogin;

			var e = errors.GetEnumerator();
			if (this.Errored != null) this.Errored(); 

			Action callback = null;
			RpcoderException error = null;
			Current.IndicatorController.EndIndicator();
			callback = () => {
				if(error != null)
				{
					_errorInProgress.Remove(error);
					error = null;
				}

				// When the enumerator advances, the next error is shown; once it has no more
				// errors, the final sync and common-action step below runs.
				if(e.MoveNext())
				{
					error = e.Current;
					if(!IsInProgress(error))
					{
						_errorInProgress.Add(error);
						switch(error.ErrorType)
						{
						// An UPDATE dialog is not given callback. Its action opens the store page
						// and goes to Title, so any errors after it are not shown.
						case "UPDATE":
							if(this.Dialog != null)
								//API error
								this.Dialog.ShowErrorDialog(error.Message, error.CustomErrorHandler, () =>
					    		{
									Application.OpenURL(Config.StoreURL);
					    			this.SceneChanger.Change("Title");
					    		});
					    	break;
						default:
							if(this.Dialog != null)
								this.Dialog.ShowErrorDialog(error.Message, error.CustomErrorHandler, callback);
					    	break;
						}
					}
					else
					{
						// A duplicate is skipped by moving straight on to the next error.
						callback();
					}
				}
				else
					if(withSync)
					{
						// The indicator stays visible until the sync task completes, and withSync
						// is cleared so the sync runs only once.
						Current.IndicatorController.BeginIndicator();
						
                        Task t = null;

                        if (this.isWarSynchronizeWhenError())
                        {
                            t = this.WarSynchronize();
                        }
                        else
                        {
                            t = this.Synchronize();
                        }

                        this.StartTask(
                            t.OnComplete(_ =>
							{
								Current.IndicatorController.EndIndicator();                               
							})
                        );

					    withSync = false;

					    (e as IDisposable).Dispose();
						this.CommonErrorAction(errors);
					}
					else
					{
					    (e as IDisposable).Dispose();
						this.CommonErrorAction(errors);
					}
			};

			callback();
		}

		private void CommonErrorAction(IEnumerable<RpcoderException> errors)
		{
			foreach (var error in errors)
			{
				CustomDebug.Log(string.Format("error.GetType:{0}, error.StackTrace:{1}", error.GetType(), error.StackTrace));
			}
            var m = this.MergeErrorType(errors);
            this.CommonErrorAction(m);
        }

        /// <summary>
        /// Picks one error by severity: UPDATE, then RESTART, TRANSITION, RELOAD and RETENTION. It
        /// returns null when none of these types is present. For example, a RELOAD and a TRANSITION
        /// together merge to the TRANSITION.
        /// </summary>
        private RpcoderException MergeErrorType(IEnumerable<RpcoderException> errors)
        {
            var m = errors.FirstOrDefault(x => x.ErrorType == "UPDATE");                //実質アップデート誘導に所で出たエラー
            if (m != null) return m;

            m = errors.FirstOrDefault(x => x.ErrorType == "RESTART");                   //Titleのいずれかの行程でエラー出ちゃった終了系エラー
            if (m != null) return m;

            m = errors.FirstOrDefault(x => x.ErrorType == "TRANSITION");                //どっか別のシーンに遷移する系エラー
            if (m != null) return m;

            m = errors.FirstOrDefault(x => x.ErrorType == "RELOAD");                    //起こったことを無視してゲームを続ける系エラー
            if (m != null) return m;

            return errors.FirstOrDefault(x => x.ErrorType == "RETENTION");              //起こったことを無視してゲームを続ける系エラー
        }

        /// <summary>
        /// A fade-out in progress always sends the game to Title, even with no error. Any type
        /// other than RETENTION clears the pending before-change actions, so they do not run during
        /// the forced change.
        /// </summary>
        private void CommonErrorAction(RpcoderException error)
        {
            if (this.SceneChanger.IsFadeOut)
            {
                this.SceneChanger.ForceChange("Title");
                return;
            }

            if (error == null) return;

            if (error.ErrorType != "RETENTION")
            {
                this.SceneChanger.ClearOnBeforeSceneChangeAction();
            }
            switch (error.ErrorType)
            {
                    // RETENTION and UPDATE cause no scene change; UPDATE is handled by its dialog
                    // action in ShowErrors.
                    case "RETENTION":
 
                    break;
                case "TRANSITION":
                    this.SceneChanger.ForceChange(error.TargetScene);
                    break;
                case "RELOAD":
                    this.SceneChanger.Reload();
                    break;
                case "RESTART":
                    this.SceneChanger.ForceChange("Title");
                    break;
                case "UPDATE":
                    break;
            }
        }
        #endregion
        
        #region Master sputnik-dance

        public void StartLoadMaster()
        {
        }

        public void SetMasterVersions(MasterVersion versions)
        {
            this.Master.Versions = versions;
        }

        /// <summary>
        /// Runs only after masters, the login and the advice load have all succeeded, because it
        /// reads the villages set up by the login and the master facility data.
        /// </summary>
        private void OnLoginAndMasterLoaded()
        {
            Current.StoreController.InitBuy();
            this.Master.UpdateCanBuildFacility(this.WorldMap.Village.Villages.GetList<Village>());
        }

        /// <summary>
        /// Chain order: load masters, run the login task, set up the world, war and strife map
        /// outlines from master sizes, load advice, run the post-login setup, and fetch the
        /// recommended alliance. The outlines and post-login setup are skipped when the step before
        /// them failed, and the returned task is not started here.
        /// </summary>
        private Task LoginWithTask(Task task, int worldId)
        {
            var load = this.Master.LoadMasters()
                .ContinueWithTask(() => task);
            return load.OnComplete(c =>
                                   {
                                       if (c.Error == null)
                                       {
                                           this.Master.InitWorldMapOutline(Master.SmallMasters.Data.WorldMapSize);
                                           this.Master.InitWarMapOutline(Master.SmallMasters.Data.WarMapSize);
                                           this.Master.InitStrifeMapOutline(Master.SmallMasters.Data.StrifeSettingMaster.MapSize);
                                       }
                                   }).ContinueWithTask(() => this.Advice.Load())
                                     .OnComplete(t =>
                                                 {
                                                     if (t.Error == null)
                                                         OnLoginAndMasterLoaded();
                                                 }).ContinueWithTask(() => this.User.GetRecommendedAllianceAsync());
        }
        #endregion

		#region Static
		/// <summary>
		/// When set, Logout clears the cached map versions and login stores the server's tile
		/// version.
		/// </summary>
		public bool IsStorageCacheUsed { get; set; }
		#endregion

        #region Config data
        public class ConfigData
        {
            /// <summary>
            /// Index into BaseURL used by ResetHtmlAndAPIBaseURL; it must be inside the list
            /// whenever the list is not empty.
            /// </summary>
            public int CurrentBaseUrlIndex;
            public string NoticeURL;
            public string StoreURL;
            public string Language;
            public string AssetVersion;
            public string ClientVersion;
            public SollerenPlaySettingData SollerenPlaySetting;
            public NoahSettingData NoahSetting;
            public GoogleAnalyticsSettingData GoogleAnalyticsSetting;
            public GoogleConversionTrackingSettingData GoogleConversionTrackingSetting;
            public bool IsStealthLoginEnabled;
            public PartytrackSettingData PartytrackSetting;
            /// <summary>
            /// Starts empty so that ResetHtmlAndAPIBaseURL can see that no base URLs are loaded
            /// yet.
            /// </summary>
            public List<string> BaseURL = new List<string>();
        }

        public struct SollerenPlaySettingData
        {
            public string ServerUrl;
            public string DevServerUrl;
            public string TitleKey;
            public string InitializeApi;
            public string RedirectApi;
            public string BillingsApi;

            public SollerenPlaySettingData(string server_url, string dev_server_url, string title_key, string initialize_url, string redirect_url, string billings_url)
            {
                ServerUrl = server_url;
                DevServerUrl = dev_server_url;
                TitleKey = title_key;
                InitializeApi = initialize_url;
                RedirectApi = redirect_url;
                BillingsApi = billings_url;
            }
        }

        public struct NoahSettingData
        {
            public string AppId;
            public string Secretkey;
            public string ActionId;
            public bool DebugMode;

            public NoahSettingData(string app_id, string secret_key, string action_id, bool debug_mode)
            {
                AppId = app_id;
                Secretkey = secret_key;
                ActionId = action_id;
                DebugMode = debug_mode;
            }
        }

        public struct GoogleAnalyticsSettingData
        {
            public string PropertyId;
            public bool IsDebugMode;

            public GoogleAnalyticsSettingData(string property_id, bool debug_mode)
            {
                PropertyId = property_id;
                IsDebugMode = debug_mode;
            }
        }

        public struct GoogleConversionTrackingSettingData
        {
            public string ConversionId;
            public string InstallingLabel;
            public string BillingConversionLabel;
            public string TapLabel;
            public string TapScreenName;
            public string TutorialLabel;
            public string TutorialScreenName;
            public string BillingLabel;
            public string BillingScreenName;
            /// <summary>
            /// Sent as the version argument of the tutorial-completion remarketing report in
            /// SetLoginUserInfo.
            /// </summary>
            public string app_client_version;

            public GoogleConversionTrackingSettingData(string conversion_id, string installing_label, string billing_conservesion_label, string tap_level, string tap_screen_name, string tutorial_label, string tutorial_screen_name, string billing_label, string billing_screen_name, string client_version)
            {
                ConversionId = conversion_id;
                InstallingLabel = installing_label;
                BillingConversionLabel = billing_conservesion_label;
                TapLabel = tap_level;
                TapScreenName = tap_screen_name;
                TutorialLabel = tutorial_label;
                TutorialScreenName = tutorial_screen_name;
                BillingLabel = billing_label;
                BillingScreenName = billing_screen_name;
                app_client_version = client_version;
            }
        }

        public struct PartytrackSettingData
        {
            public bool m_debugLog;
            public int m_appId;
            public string m_appKey;
            public int m_eventId_RegistUser;
            public int m_eventId_CompleteTutorial;
            public string m_strItemPriceCurrency;
            public int m_eventId_TapToStart;

            /// <summary>
            /// The last constructor argument, eventId_NewEvent, is stored in m_eventId_TapToStart.
            /// </summary>
            public PartytrackSettingData(bool debugLog, int appId, string appKey, int eventId_RegistUser, int eventId_CompleteTutorial, string strItemPriceCurrency, int eventId_NewEvent)
            {
                m_debugLog = debugLog;
                m_appId = appId;
                m_appKey = appKey;
                m_eventId_RegistUser = eventId_RegistUser;
                m_eventId_CompleteTutorial = eventId_CompleteTutorial;
                m_strItemPriceCurrency = strItemPriceCurrency;
                m_eventId_TapToStart = eventId_NewEvent;
            }
        }
        #endregion
    }
}
