/*
 * Drives the duel top screen: once SetData receives a GetDuelResponse, it fills the deck slots
 * with card thumbnails, sets the rank, record, reward and ranking texts, and decides which special
 * and limited-time duel buttons appear. Start labels the widgets and deactivates the whole object,
 * so nothing shows until SetData runs. The rank and record widgets stay hidden while the duel
 * report panel is shown and come back only in its close callback, which may then open the
 * limited-time notice page. Tapping a card opens a shared card detail popup, and for players
 * without a duel entry a coroutine raises DuelEntryTutorialChanged to point at the deck button.
 */
using System;
using System.Collections;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using UnityEngine;

public class DuelView : MonoBehaviour {

	#region public members

	/// <summary>
	/// Deck slots; slot i receives the thumbnail for the i-th card id of the response deck.
	/// </summary>
	[SerializeField] private GameObject[]		unitPositions = new GameObject[3];
	[SerializeField] private UIButton			specialDuelButton;			// リーグデュエル・連戦デュエルボタン
	[SerializeField] private UIButton			limitedTimeDuelButton;		// 期間限定デュエルボタン
	[SerializeField] private SpriteText			entryText;
	[SerializeField] private CommonUIButton		playTableButton;
	[SerializeField] private SpriteText			nextDuelTimeText;
	[SerializeField] private SpriteText			combatPowerText;
	[SerializeField] private CommonUIButton		deckButton;
	[SerializeField] private GameObject			cardThumbnailPrefab;
	[SerializeField] private GameObject			formationBelts;
	[SerializeField] private SimpleSprite		gradeIcon;
	[SerializeField] private SpriteText			gradePointLabel;
	[SerializeField] private SpriteText			gradePoint;
	[SerializeField] private SpriteText			adviceText;
	[SerializeField] private SpriteText			rewardLabel;
	[SerializeField] private SpriteText			rewardText;
	[SerializeField] private CommonUIButton		helpButton;
	[SerializeField] private SpriteText			resultLabel;
	[SerializeField] private SpriteText			winLossText;
	[SerializeField] private SpriteText			winingRateText;
	[SerializeField] private CommonUIButton		reportButton;
	[SerializeField] private SpriteText			rankingLabel;
	[SerializeField] private SpriteText			rankingText;
	[SerializeField] private CommonUIButton		rankingButton;
	
	/// <summary>
	/// Popup of the currently shown card detail; OnTouchDetailClose clears it after closing it.
	/// </summary>
	private CardDetailPopupView cardPopupView;

	//カード詳細用のView
	private GameObject cardDetailPanel;
	
	/// <summary>
	/// Report panel instance, created on the first ShowDuelReportPanel call and reused on later
	/// calls.
	/// </summary>
	private GameObject duelReportPanelObject = null;

	/// <summary>
	/// Set in SetData from the limited-time duel status and read again in the report panel close
	/// callback.
	/// </summary>
	private bool isOpenLimtedTimeDuel = false;

	/// <summary>
	/// Copied from the response so the close callback skips the notice page once it has been
	/// confirmed.
	/// </summary>
	private bool isLimitedtimeDuelNoticePageConfirmed = false;

	#endregion

	public UIButton SpecialDuelButton { get { return this.specialDuelButton; } }


	public UIButton LimitedTimeDuelButton { get { return this.limitedTimeDuelButton; } }

	public CommonUIButton HelpButton { get { return this.helpButton; } }

	public CommonUIButton ReportButton { get { return this.reportButton; } }

	public CommonUIButton PlayTableButton { get { return this.playTableButton; } }

	public CommonUIButton DeckButton { get { return this.deckButton; } }

	public CommonUIButton RankingButton { get { return this.rankingButton; } }

	/// <summary>
	/// Tutorial sink taking type, balloon text and position; a call with null type and null text is
	/// sent first to clear the previous guide, and CheckTutorialDuelEntry waits until something
	/// subscribes.
	/// </summary>
	public event System.Action<TutorialType?, string, Vector3>	DuelEntryTutorialChanged;

	#region public method
	[SerializeField] private SpriteText titleText;

	/// <summary>
	/// Runs before any SetData: it sets the localized labels, hooks the scene change so the read
	/// report id is sent whenever the scene is left, and deactivates the view until SetData
	/// activates it again. In Mobage mode the title moves to x = -200 and keeps its y and z.
	/// </summary>
	void Start() {
		if( (GameModel.Current).MobageMode ) {
			Vector3 textPos = titleText.transform.position;
			titleText.transform.position = new Vector3( -200, textPos.y, textPos.z );
		}

		gradePointLabel.Text = TermDefinition.Instance.DuelRankPoint;
		resultLabel.Text = TermDefinition.Instance.DuelResult;
		rankingLabel.Text = TermDefinition.Instance.DuelRanking;

		playTableButton.Text = TermDefinition.Instance.DuelPlayTable;
		reportButton.Text = TermDefinition.Instance.DuelHistory;
		rankingButton.Text = TermDefinition.Instance.DuelRanking;
		helpButton.Text = TermDefinition.Instance.DuelHelp;
		GameModel.Current.SceneChanger.OnBeforeSceneChange += () =>
		{
			GameModel.Current.Duel.SendReadReportId();
		};

		Utility.SetActiveRecursively(gameObject, false);
	}

	/// <summary>
	/// Rebuilds the whole screen from the response and can be called again, because old thumbnails
	/// are destroyed before new ones are made. cardModel is stored first because the card tap
	/// handler reads it later.
	/// </summary>
	public void SetData( GetDuelResponse p, CardModelBase cardModel, VillageSet villages ) {
		this.cardModel = cardModel;
		Utility.SetActiveRecursively(gameObject, true);

		// Registered players get the entry color tag and the deck edit label; others get the
		// non-entry tag and the entry label, and further down the play table button is disabled
		// for them.
		if( GameModel.Current.Duel.IsRegistered() ) {
			entryText.Text = "[#FFFFFF]" + TermDefinition.Instance.InDuelEntry;
			deckButton.Text = TermDefinition.Instance.DuelDeckEdit;
		} else {
			entryText.Text = "[#FF3C3C]" + TermDefinition.Instance.NonDuelEntry;
			deckButton.Text = TermDefinition.Instance.DuelDeckEntry;
		}
		Utility.SetActiveRecursively( formationBelts, GameModel.Current.Duel.Deck.IsRunFormation());
		nextDuelTimeText.Text = TermDefinition.Instance.NextDuel + TermDefinition.Instance.Colon + p.NextDuelTime;

		// Only children holding a CardThumbnailView are removed, so other objects under the slots
		// survive a refresh.
		foreach( var unitPosition in unitPositions ) {
			foreach( Transform child in unitPosition.transform ) {
				if( child.GetComponent<CardThumbnailView>() != null ) {
					Destroy( child.gameObject );
				}
			}
		}

		// The index advances even for a null card id, so an empty slot stays empty and later cards
		// keep their place; for example ids [5, null, 9] fill slots 0 and 2.
		int unitPositionIndex = 0;
		foreach( var unitId in p.DuelDeck.CardId ) {
			if( unitId != null ) {
				GameObject thumbnailObject = UnityEngine.Object.Instantiate( cardThumbnailPrefab ) as GameObject;
				CardThumbnailView cardThumbnailView = thumbnailObject.gameObject.GetComponent<CardThumbnailView>();

				CardMasterPair cardMaster = cardModel.Cards.GetCardAndMaster( (int)unitId );
				var vm = new CardViewModel( cardModel ){
					Card = cardMaster.Card,
					IsIncludeBonusStatus = true,
					IsShowTroopCount = false,
					ReflectsHPStatus = false,
					ReflectsMoraleStatus = false
				};

				cardThumbnailView.SetData( vm, false, false, false, false );
				cardThumbnailView.SetInputDelegate(OnTouchDuelCard);
				thumbnailObject.transform.parent = unitPositions[ unitPositionIndex].transform;
				// Placed at the slot origin, moved 0.1 toward negative z from the slot.
				thumbnailObject.transform.localPosition = new Vector3(0, 0, -0.1f );
			}
			unitPositionIndex++;
		}

		combatPowerText.Text = TermDefinition.Instance.TotalCombatPower + TermDefinition.Instance.Colon + GameModel.Current.Duel.CombatPower.ToString();

		// ランク
		gradeIcon.SetUVs( DuelViewModel.GetDuelRankIconUVs( p.Grade ) );
		gradePoint.Text = "[#E495FF]" + p.Point.ToString();

		// メッセージ
		adviceText.Text = p.Message;

		// 報酬
		if( p.RewardGrade != null ) {
			// A non-null RewardGrade shows the reward rank name and the description of the first
			// reward entry; a null one shows the plain label with the max rank reward text.
			rewardLabel.Text = TermDefinition.Instance.DuelRankUpRewards + " [" + DuelViewModel.GetRewardDuelRankString() + "]";
			rewardText.Text = p.Reward[0].GetRewardTypesDescription();
		} else {
			rewardLabel.Text = TermDefinition.Instance.DuelRankUpRewards;
			rewardText.Text = TermDefinition.Instance.DuelMaxRankReward;
		}

		// 戦績
		int totalRecord = p.RecordWin + p.RecordLose;
		winLossText.Text = string.Format( TermDefinition.Instance.TotalWinLoseFormat, totalRecord, p.RecordWin, p.RecordLose );
		// The rate is wins over total times 100. The guard shows 0 for an empty record instead of
		// dividing by zero; for example 3 wins and 1 loss give 3 / 4 * 100 = 75.
		winingRateText.Text = string.Format( TermDefinition.Instance.DuelWiningRate, ( totalRecord > 0 ) ? (float)p.RecordWin / (float)totalRecord * 100f : 0f );
		// A rank of 0 or below is shown as "-".
		rankingText.Text = string.Format( TermDefinition.Instance.DuelRankOrder, ( p.Rank > 0 ) ? p.Rank.ToString() : "-" );

		// デュエルエントリーしていないとき
		playTableButton.controlIsEnabled = GameModel.Current.Duel.IsRegistered();

		// リーグデュエル・連戦デュエルの表示
		if( GameModel.Current.Duel.LeagueDuelVisible ) {
			// League duel wins over chain duel: the chain label is used only when league is not
			// visible and a chain duel exists, and with neither the button is hidden.
			this.specialDuelButton.Text = TermDefinition.Instance.LeagueDuel;
			this.specialDuelButton.Hide(false);
		} else if( GameModel.Current.Duel.ChainDuel != null ) {
			this.specialDuelButton.Text = TermDefinition.Instance.ChainDuel;
			this.specialDuelButton.Hide(false);
		} else {
			this.specialDuelButton.Hide(true);
		}

		// 期間限定デュエルボタンの表示・非表示を判定(常時表示はあり)
		this.isOpenLimtedTimeDuel = IsShowLimtedTimeDuelButton(GameModel.Current.Duel.LimitedtimeDuelStatus);
		// 期間限定デュエルのNoticePageを確認したか
		this.isLimitedtimeDuelNoticePageConfirmed = p.IsLimitedtimeDuelNoticePageConfirmed;

		// 期間限定デュエルの状態によって表示を判定
		Utility.SetActiveRecursively(limitedTimeDuelButton.gameObject, this.isOpenLimtedTimeDuel);

		// The texture load starts only when the button is open; a closed, unknown or missing
		// status leaves the button inactive.
		if (this.isOpenLimtedTimeDuel) {
			// 期間限定デュエルボタンが表示されるときは画像を付加
			ShowLimitedTimeDuelNoticeButton();
		}

		// デュエル報告メッセージ
		HideDuelItem(true);
		// The duel items were hidden just above, and the report panel close callback shows them
		// again.
		ShowDuelReportPanel();
		// The coroutine waits for a tutorial subscriber, so its work can run after this method has
		// returned.
		StartCoroutine(CheckTutorialDuelEntry());
	}

	/// <summary>
	/// On the first call it instantiates the panel from duelReportPanelPrefab at local z = -400,
	/// dismisses it at once and ends the loading indicator. Every call then asks
	/// DuelReportPanelView.ShowReport to show reports and passes a callback. That callback restores
	/// the duel items and, if the limited-time duel is open and its notice page is not yet
	/// confirmed, opens that page.
	/// </summary>
	private void ShowDuelReportPanel() {

		// 初回のみ生成
		if (this.duelReportPanelObject == null) {
			
			GameObject obj = this.duelReportPanelPrefab;
			this.duelReportPanelObject = Utility.Instantiate(this.gameObject, obj); 
			this.duelReportPanelObject.transform.localPosition = new Vector3(0, 0, -400);

			UIPanel reportPanel = this.duelReportPanelObject.GetComponent<UIPanel>();
			reportPanel.Dismiss();
			
			GameModel.Current.IndicatorController.EndIndicator();
		}
		
		DuelReportPanelView view = this.duelReportPanelObject.GetComponent<DuelReportPanelView>();

		//パネルが閉じてからDuelView情報の表示(ダイアログやコーチマーク)
		view.ShowReport(() =>
		{
			this.HideDuelItem(false);
			// 期間限定デュエルの状態によって表示を判定
			if (this.isOpenLimtedTimeDuel && !this.isLimitedtimeDuelNoticePageConfirmed) {
				this.ShowLimitedTimeDuelNoticePage();
			}
		});
	}

	/// <summary>
	/// Hides or shows the value widgets together; labels and buttons are left as they are.
	/// </summary>
	private void HideDuelItem(bool isHide) {
		gradeIcon.Hide(isHide);
		gradePoint.Hide(isHide);
		adviceText.Hide(isHide);
		rewardText.Hide(isHide);
		winLossText.Hide(isHide);
		winingRateText.Hide(isHide);
		rankingText.Hide(isHide);
	}

	/// <summary>
	/// Maps the server status to button visibility: InSeason and Result show the button, while
	/// Close, any other value and a missing status hide it.
	/// </summary>
	private bool IsShowLimtedTimeDuelButton(int? status) {
		bool isFlag = false;
		if (status.HasValue) {
			switch((DuelModel.LIMTEDTIME_DUEL_STATE)status.Value) {
				case DuelModel.LIMTEDTIME_DUEL_STATE.Close: isFlag = false; break;
				case DuelModel.LIMTEDTIME_DUEL_STATE.InSeason: isFlag = true; break;
				case DuelModel.LIMTEDTIME_DUEL_STATE.Result: isFlag = true; break;
			}
		}
		return isFlag;
	}

	/// <summary>
	/// Activates the button, then swaps in the limited-time texture when the asset loader delivers
	/// it; the UV rect (0, 0, 1, 1) makes the whole texture visible.
	/// </summary>
	private void ShowLimitedTimeDuelNoticeButton() {
		Utility.SetActiveRecursively(this.limitedTimeDuelButton.gameObject, true);
		GameModel.Current.AssetLoader.GetLimitedTimeDuelTexture(tex => {
			this.limitedTimeDuelButton.renderer.material.mainTexture = tex;
			this.limitedTimeDuelButton.SetUVs(new Rect(0, 0, 1, 1));
		});
	}

	/// <summary>
	/// Closes any open web view before opening the notice page; it is public, so callers outside
	/// this view can open the page too.
	/// </summary>
	public void ShowLimitedTimeDuelNoticePage()
	{
		GameModel.Current.WebViewController.Close();
		GameModel.Current.OpenPage("/pvp/limited_info");
	}

	#endregion

	#region private members

	/// <summary>
	/// Card data stored by SetData and used to resolve both the thumbnails and the detail popup.
	/// </summary>
	private CardModelBase cardModel;

	[SerializeField]
	GameObject duelReportPanelPrefab;
	#endregion


	#region private method

	/// <summary>
	/// Resolves the tapped card id and shows it in a detail panel. The panel is loaded from
	/// Resources on the first tap, placed 400 toward negative z from this view, and reused
	/// afterwards. OnTouchDetailClose is passed as its close callback.
	/// </summary>
	private void OnTouchDuelCard(int cardId) {
		CardMasterPair cardMaster = cardModel.Cards.GetCardAndMaster( cardId );

		if( cardDetailPanel == null )
		{
			UnityEngine.Object loadObj = Resources.Load("Card/Prefabs/CardDetailPanel");
			cardDetailPanel = UnityEngine.Object.Instantiate(loadObj) as GameObject;
			cardDetailPanel.transform.position = base.transform.position + new Vector3(0, 0, -400);

			cardDetailPanel.name = "CardDetailPanel";
		}

		cardPopupView = cardDetailPanel.GetComponent<CardDetailPopupView>();

		CardDetailViewStatus viewStatus = new CardDetailViewStatus( Solleren.TSS.Models.Card.CardDetailType.Duel );
		cardPopupView.PopupFromCardList(
			cardMaster, cardModel,
			GameModel.Current.WorldMap,
			null,
			OnTouchDetailClose,
			null,
			viewStatus);
	}

	private void OnTouchDetailClose()
	{
		// Closes the popup only if one is set and then clears the reference, so a second close
		// does nothing.
		if(cardPopupView != null)
		{
			cardPopupView.ClosePopup();
		}
		cardPopupView = null;
	}

	#endregion

	#region Tutorial

	/// <summary>
	/// Runs only for players without a duel entry. After one frame, and once a listener exists, it
	/// clears the guide and points an arrow 34 up and 3 toward negative z from the deck button. In
	/// tutorial mode it also adds a balloon 10 further along negative z; for example a button at z
	/// = 0 gives arrow z = -3 and balloon z = -13.
	/// </summary>
	IEnumerator CheckTutorialDuelEntry()
	{
		if(GameModel.Current.Duel.IsRegistered()){
			yield break;
		}

		// DuelEntryTutorial取得待ち
		yield return null; //アニメーションの開始前に次の処理を行うとアニメの結果と矛盾するので待つ
		while( DuelEntryTutorialChanged == null ){
			yield return null; // DuelEntryTutorial取得済みになるまで待つ
		}
		Vector3 pos = this.deckButton.transform.position;
		pos.z  -= 3;
		pos.y += 34;
		float balloonZ = pos.z - 10;

		DuelEntryTutorialChanged(null, null, default(Vector3));
		DuelEntryTutorialChanged(TutorialType.Arrow, null, pos);
	
		if(GameModel.Current.Duel.IsTutorial){
			DuelEntryTutorialChanged(
				TutorialType.Goddess, TermDefinition.Instance.TutorialDuelDeckEditBalloonMessage,
				TutorialViewModel.DefaultBalloonPosision(balloonZ) );
		}
	}
	#endregion
}
