/*
 * Runs the league duel screen. Start refreshes duel state and loads the duel cards, then goes to
 * the plain "Duel" scene when the league is not visible. Otherwise it fetches member order info,
 * and only after that does it call SetData and fade in. SetData fills the member slots, card
 * thumbnails, leader icons, report panel and match results from GameModel.Current.Duel. Tap
 * handlers switch scenes or open web pages, and a leader announcement is tracked in PlayerPrefs so
 * it shows once per league period.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;

public class LeagueDuelController : MonoBehaviour
{
	[SerializeField]
	private LeagueDuelView view;

	[SerializeField]
	private LeagueDuelMemberItem leagueDuelUser;

	[SerializeField]
	private List<LeagueDuelMemberItem> leagueDuelMembers;

	[SerializeField]
	private LeagueDuelMatchResultView leagueDuelMatchResultView;
	
	[SerializeField]
	private GameObject duelReportPanelPrefab;
	/// <summary>
	/// Report panel instance, created on the first ShowDuelReportPanel call and reused after that.
	/// </summary>
	GameObject duelReportPanelObject;
	
	/// <summary>
	/// Thumbnail material, loaded from Resources on the first SetCardThumbnail call and shared by
	/// every card sprite.
	/// </summary>
	Material cardTumbMaterial;

	// Use this for initialization
	void Start()
	{
		// for cutoff
		GameModel.Current.SceneChanger.AdjustScreen();

		// The steps are nested: the card load starts only after UpdateDuel returns, and the order
		// info request only after the cards load without error. If any step fails, the screen is
		// never filled and FadeIn is not called here.
		GameModel.Current.Duel.UpdateDuel((r) => {
			var task = new Solleren.IteratorTasks.Task(
				GameModel.Current.DuelCard.Cards.LoadIfInvalid()).OnComplete((t) =>
			{
				if (t.Error == null)
				{
					// リーグ戦のopenDateに達していない場合は通常の対戦へ遷移
					if (!r.LeagueDuelVisible || r.LeagueDuel == null)
					{
						GameModel.Current.SceneChanger.Change("Duel");
						return;
					}
					// メンバー入れ替えに必要な情報取得
					GameModel.Current.Duel.GetLeagueDuelMemberOrderInfo().OnComplete((obj) => {
						if (obj.Error == null) {
							SetData(GameModel.Current.Duel);
							GameModel.Current.SceneChanger.FadeIn();
						}
					});
				}
			});
			GameModel.Current.StartTask(task);
		});

		// Registered in Start, so the read report id is sent whenever this screen is left through
		// the scene changer.
		GameModel.Current.SceneChanger.OnBeforeSceneChange += () => {
			GameModel.Current.Duel.SendReadReportId();
		};
		// Every handler below acts only on TAP events and ignores other pointer events.
		view.DuelButton.SetInputDelegate(this.OnDuelButton);
		view.DuelOrderButton.SetInputDelegate(this.OnDuelOrderButton);
		view.HelpButton.SetInputDelegate(this.OnHelpButton);
		view.ReportButton.SetInputDelegate(this.OnReportButton);
		view.RankingButton.SetInputDelegate(this.OnRankingButton);
		view.PlayTableButton.SetInputDelegate(this.OnPlayTableButton);
		view.DeckButton.SetInputDelegate(this.OnDeckButton);
	}

	void SetData(DuelModel duel) {
		// メンバー入れ替えボタンの表示切替
		if (duel.EnableOrderChange()) {
			Utility.SetActiveRecursively(view.DuelOrderButton.gameObject, true);
		} else {
			// 対戦デッキボタンの移動
			view.DeckButton.GetComponent<CommonUIButton>().SetSize(100, 38);
			view.DeckButton.GetComponent<BoxCollider>().size = new Vector3(100, 38, 0);
			view.DeckButton.transform.localPosition = new Vector3(68, view.DeckButton.transform.localPosition.y, view.DeckButton.transform.localPosition.z);
			Utility.SetActiveRecursively(view.DuelOrderButton.gameObject, false);
		}
		// Order button visibility is set before this check, so it is updated even when there is no
		// league data.
		if (duel.LeagueDuel == null) return;

		ShowChangeOrderAnnouncement(duel);

		view.SetData();

		// index counts only other members. The player's own entry goes to leagueDuelUser and the
		// rest fill leagueDuelMembers in order, so with 4 teammates and 3 slots the fourth is not
		// shown.
		var index = 0;
		foreach (var m in duel.LeagueDuel.TeamMembers)
		{
			if (m.UserId == GameModel.Current.User.SimpleUser.UserId) {
				SetMemberData(m, leagueDuelUser);
			} else {
				if (index < leagueDuelMembers.Count) {
					SetMemberData(m, leagueDuelMembers[index]);
					index ++;
				}
			}
		}

		ShowDuelReportPanel();
		leagueDuelMatchResultView.ShowMatchResult(GameModel.Current.Duel.LeagueDuelMatchInfos);
	}

	void SetMemberData(Solleren.TSS.RPC.TeamMember member, LeagueDuelMemberItem leagueDuelMember) 
	{
		// The player's own slot keeps its existing name and rank; only its cards and leader icon
		// are written here.
		if (member.UserId != GameModel.Current.User.SimpleUser.UserId) {
			leagueDuelMember.MemberName.Text = member.Name;
			leagueDuelMember.MemberDuelRank.Text = DuelViewModel.GetDuelRankString(member.Grade);
		}
		
		// Card slot i gets the thumbnail for CardNumbers[i], so the on-screen card order follows
		// the list from the model.
		for(var i = 0; i < member.CardNumbers.Count; i++)
		{
			var sprite = leagueDuelMember.MemberCards[i];
			var cardNo = member.CardNumbers[i];
			SetCardThumbnail(sprite, cardNo);
		}
		
		// リーダマークアイコンの表示切替
		if (GameModel.Current.Duel.EnableOrderChange()) {
			// The leader icon is touched only while order change is enabled; otherwise it keeps
			// whatever state the item already had.
			leagueDuelMember.SetLeaderIcon(member.IsLeader);
		}
	}

	void ShowDuelReportPanel()
	{
		if(duelReportPanelObject == null)
		{
			GameObject prefab = duelReportPanelPrefab;
			duelReportPanelObject = Utility.Instantiate(this.gameObject, prefab) as GameObject;
			// The panel starts dismissed at z -400. ShowReport(null) below runs on every SetData,
			// whether the panel is new or reused.
			duelReportPanelObject.transform.localPosition = new Vector3(0, 0, -400);
			UIPanel panel = duelReportPanelObject.GetComponent<UIPanel>();
			panel.Dismiss();
		}
		
		DuelReportPanelView reportPanel = duelReportPanelObject.GetComponent<DuelReportPanelView>();
		reportPanel.ShowReport(null);
	}

	void SetCardThumbnail(SimpleSprite card, int number)
	{
		if(cardTumbMaterial == null)
		{
			cardTumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
		}
		
		var master = GameModel.Current.Master.GetCardMaster(number);
		var index = new Solleren.TSS.RPC.CardThumbnailIndex(master.CharacterId);
		var loadingIcon = card.GetComponentInChildren<PackedSprite>();
		// The loading icon stays visible until the texture callback hides it.
		loadingIcon.Hide(false);
		GameModel.Current.AssetLoader.GetCardThumbnail(index.Number, (tex) => {
			// this != null uses Unity's destroyed-object check, so a texture that arrives after
			// the screen is gone is dropped and no destroyed sprite is touched.
			if (this != null && master.CharacterId == index.CharecterId) {
				card.renderer.material = cardTumbMaterial;
				card.renderer.material.mainTexture = tex;
				// The UV rect from CardThumbnailIndex cuts one thumbnail out of the returned
				// texture.
				card.SetUVs(new Rect(index.U, index.V, index.Width, index.Height));
				loadingIcon.Hide(true);
			}
		});
	}

	void OnDuelButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.Change("Duel");
		}
	}

	void OnDuelOrderButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// Once the league is finished, the order screen is not opened; a dialog with a Close
			// button is shown instead.
			if (GameModel.Current.Duel.IsLeagueDuelFinished()) {
				GameModel.Current.ShowDialog(
					TermDefinition.Instance.LeagueDuelChangeOrderAfterLeagueMessage,
					new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) => {
						GameModel.Current.CloseDialog ();
					}),
					null);
				return;
			}
			
			GameModel.Current.SceneChanger.Change("LeagueDuelChangeOrder");
		}
	}

	void OnHelpButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// Web-based buttons close the current web view before they navigate.
			GameModel.Current.WebViewController.Close();
			GameModel.Current.OpenPage("/pvp_league/reward");
		}
	}
	
	void OnReportButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.WebViewController.Close();
			GameModel.Current.WebView.OpenWebView("/pvp_league/list.php", null, null);
		}
	}

	void OnRankingButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.WebViewController.Close();
			// OpenPageState is set before the scene change to select the league duel ranking page.
			GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.LeagueDuelRanking;
			GameModel.Current.SceneChanger.Change("Ranking");
		}
	}
	
	void OnPlayTableButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.WebViewController.Close();
			GameModel.Current.HtmlData.ShowLeagueDuel = true;
			GameModel.Current.SceneChanger.Change("DuelPlayTable");
		}
	}

	void OnDeckButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.Change("DuelDeck");
		}
	}

	void ShowChangeOrderAnnouncement(DuelModel duel) {
		// Only leaders see this, once per league period. For example, a stored period "A" with a
		// current period "B" deletes the key; the missing key then saves "B" and shows the dialog,
		// and later visits in "B" show nothing. Outside the change window the key is deleted, so
		// the next window shows the dialog again.
		if (GameModel.Current.Duel.EnableOrderChange()) {
			// 対象者でない場合はアナウンス不要
			if (!duel.IsLeader())
				return;
			
			const string key = "LeagueDuelPeriod";
			// 期間の変更があるときはデータ削除
			if (PlayerPrefs.HasKey(key) && 
			    PlayerPrefs.GetString(key) != duel.LeagueDuel.LeaguePeriod) {
				PlayerPrefs.DeleteKey(key);
			}
			
			// 保存されていなければポップアップ表示
			if (!PlayerPrefs.HasKey(key)) {
				// データ保存　もともとなかった場合は保存する
				PlayerPrefs.SetString(key, duel.LeagueDuel.LeaguePeriod);
				// Save writes the stored period to disk right away instead of waiting for the app
				// to quit.
				PlayerPrefs.Save ();
				
				GameModel.Current.ShowDialog(
					TermDefinition.Instance.LeagueDuelChangeOrderNavigationMessageForLeader,
					new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f) => {
						GameModel.Current.CloseDialog ();
					}),
					null);
			}
		} else {
			// 入れ替え期間外のためデータ保存を削除
			PlayerPrefs.DeleteKey("LeagueDuelPeriod");
		}
	}
}
