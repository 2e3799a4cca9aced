/*
 * Receives bridge calls from the web view by method name, each with one string argument. Each call
 * either acts on the game model directly or forwards a name/value pair through the MessageReceived
 * event. Initialize registers this component with the game model as its native hook, so it has to
 * run before bridge calls are routed here. Handlers that take JSON URL-unescape it first, then
 * parse it into model types such as UserPoint, ResourceStatus, Position or Quest.
 */
using System;
using UnityEngine;
using LitJson.Solleren;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;

public class WebHookController : MonoBehaviour ,INativeHook
{
	//============================
	// イベント
	//============================
	public event Action<string , string> MessageReceived;
	
	//============================
	// メソッド
	//============================
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize() {
		((IGameModelInitializer)GameModel.Current).SetNativeHook(this);
	}

	//============================
	// ブリッジから呼ばれる処理	
	//============================

	//WebViewを閉じる処理(ブリッジからコール)
	void WebViewClose(string msg) {
		//allの場合は全画面スタックをクリア
		if(msg == "true" || msg == "all") { //trueはAndにする場合、旧ブリッジファイルとのバッティングもあるので、念の為残す
			// Only "true" or "all" closes the web view. The message is forwarded with its value in
			// every case.
			GameModel.Current.WebViewController.Close();
		}

		// HookController.cs経由で通知
		OnReceived("WebViewClose", msg);
	}

	//画面遷移をさせる
	void SceneBack(string isBack) {
		// The scene goes back first, then listeners are notified with an empty value.
		GameModel.Current.SceneChanger.Back();

		// HookController.cs経由で通知
		OnReceived("SceneBack", string.Empty);
	}

	//カード一覧の更新
	void CardListUpdate(string msg) {
		
		// カード一覧に無効化フラグを立てる
		GameModel.Current.Card.Cards.Invalidate();
		// All three card collections are marked invalid before the notification goes out.
		GameModel.Current.DuelCard.Cards.Invalidate();
		GameModel.Current.ChainDuelCard.Cards.Invalidate();
		
		// HookController.cs経由で通知
		OnReceived("CardListUpdate", string.Empty);
	}

	//ログイントークンをHTMLから受け取り、レポートなどのログインで使うためネイティブに持たせる
	void SetLoginToken(string loginToken) {
		// HookController.cs経由で通知
		OnReceived("SetLoginToken", loginToken);
	}

	//スマートフォンの利用規約への同意または不同意通知
	void Agreement(string agreement) {
		// HookController.cs経由で通知
		OnReceived("Agreement", agreement);
	}

	//スマートフォンの生年月日データの同意または不同意通知
	void ReceivedActivation(string activation) {
		// HookController.cs経由で通知
		OnReceived("ReceivedActivation", activation);
	}

	//Mobage招待を呼び出す
	void SendInviteForMobage(string show) {
		if(GameModel.Current.MobageMode) {
		}
	}

	//Mobage阪に特許表記を呼び出す
	void OpenTokushoForMobage(string value) {
		if(GameModel.Current.MobageMode) {
		}
	}

	//UPを更新
	void UpdateUserPoint(string userPointJson) {
		// The JSON arrives URL-escaped, and the parsed object replaces the user's UserPoint.
		var userPoint = UserPoint.Parse(WWW.UnEscapeURL(userPointJson));
		GameModel.Current.User.UserPoint = userPoint;
	}

	// 情勢ステータスを更新
	private void UpdateResourceStatus(string json)
	{
		var status = ResourceStatus.Parse(WWW.UnEscapeURL(json));
		GameModel.Current.City.UpdateResource(status);
	}

	// データ同期
	private void Synchronize(string flag)
	{
		// Synchronize returns a task, which StartTask runs.
		GameModel.Current.StartTask(GameModel.Current.Synchronize());
	}

	//戦争データ同期
	private void WarSynchronize(string flag) {
		GameModel.Current.WarSynchronize();
	}
	//アンドロイドのダイアログからのコールバック
	void AndroidDialogCallBack(string yesno) {
		OnReceived("AndroidDialogCallBack", yesno);
	}
	
	//スマフォからのRpcoderエラー処理用ブリッジ
	void HandleRpcoderError(string errorJson) {
		// The web view is closed first. API.HandleError then reports each error through the
		// callback, which wraps it in an RpcoderException and passes it to the model.
		GameModel.Current.WebViewController.Close();
		
		API.HandleError(LitJson.Solleren.JsonMapper.ToObject(WWW.UnEscapeURL(errorJson)), (errorType, message, targetScene) => {  
	        var e = new RpcoderException(errorType, message, targetScene);
			GameModel.Current.HandleRpcoderException(new[] { e });
	    });
	}

	// 地図上のタイル詳細を表示する
	// HTMLとのブリッジだが、ネイティブ側の機能として有用と思われるため機能としてここで実装 
	private void ShowTileDetail(string json)
	{
		// The tile position and the detail flag are set before the scene change, so the Map scene
		// finds them in place.
		var pos = Position.Parse(WWW.UnEscapeURL(json));
		GameModel.Current.WorldMap.CurrentTilePoint = new Point(pos.X, pos.Y);
		GameModel.Current.WorldMap.isTileDetail = true;
		GameModel.Current.SceneChanger.Change("Map");
	}

	//戦争タイル詳細を表示する
	private void WarShowTileDetail(string json)
	{
		var pos = Position.Parse(WWW.UnEscapeURL(json));
		GameModel.Current.War.MapModel.CurrentTilePoint = new Point(pos.X, pos.Y);
		GameModel.Current.War.MapModel.isTileDetail = true;
		GameModel.Current.SceneChanger.Change("WarMap");
	}

	Quest ParseQuestData(string json)
	{
		json = WWW.UnEscapeURL(json);
		// After unescaping, the literal text "null" yields a null quest, which clears the stored
		// quest.
		if(json == "null")
		{
			return null;
		}
		JsonData tutorialData = JsonMapper.ToObject(json);
		// When tutorial_flg is present, "1" sets IsTutorial and any other value clears it. When it
		// is absent, IsTutorial is left unchanged. The JSON is parsed again by Quest.Parse.
		if(tutorialData.TryGetValue("tutorial_flg",out JsonData value)){
			GameModel.Current.User.IsTutorial = ((string)value == "1");
		}
		var quest = Quest.Parse(json);
		return quest;
	}

	//クエストを受け取る
	private void QuestAccept(string json)
	{
		GameModel.Current.User.Quest = ParseQuestData(json);
	}

	//キークエストを受けようの引っ張り用
	private void KeyQuestAccept(string json)
	{
		GameModel.Current.User.KeyQuest = ParseQuestData(json);
	}

	//フラグ更新チュートリアル用
	private void UpdateQuestComplete(string isComplete)
	{
		// Only "1" sets the flag. Any other value leaves it unchanged.
		if(isComplete == "1")
		{
			GameModel.Current.User.SetQuestIsComplete(true);
		}
	}
	
	// フラグ更新(キークエスト用)
	private void UpdateKeyQuestComplete(string isComplete)
	{
		if(isComplete == "1")
		{
			GameModel.Current.User.SetKeyQuestIsComplete(true);
		}
	}

	// リクエストに渡すstate用
	private void SetQuestState(string state)
	{
		GameModel.Current.User.QuestState = state;
	}

	//チュートリアルが全て終了した時にフラグを立てる
	private void UpdateTutorialComplete(string isComplete)
	{
		// Any value other than "1" clears IsTutorial.
		GameModel.Current.User.IsTutorial = (isComplete == "1");
	}

	//指定したシーンに遷移
	private void ChangeScene(string targetScneneName)
	{
		GameModel.Current.SceneChanger.Change(targetScneneName);
	}

	// 指定したIDの町の地図を開く
	private void OpenMap(string villageId)
	{
		// The value must be integer text. An id with no matching village returns without any
		// change.
		var id = int.Parse(villageId);
		var village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(id);
		if (village == null) { return; }
		GameModel.Current.WorldMap.Village.CurrentVillageId = id;
		GameModel.Current.WorldMap.CurrentTilePoint = new Point(village.VillageX, village.VillageY);
		GameModel.Current.SceneChanger.Change("Map");
	}

	/// <summary>
    /// 指定したアセット名のクエストナビを開始します
    /// </summary>
    private void StartQuestNaviShow(string assetName)
    {
		// HookController.cs経由で通知
		OnReceived("StartQuestNaviShow", assetName);
    }
	
	/// <summary>
	/// 商品の返却
	/// </summary>
	/// <param name="exhibitionIds">カンマに区切られた商品ID</param>
	private void CheckProductIds(string exhibitionIds)
	{		
		// HookController.cs経由で通知
		OnReceived("CheckProductIds", exhibitionIds);
	}
	
	private void ConfirmReceipt(string receipt)
	{
		// An empty receipt only ends the indicator. A non-empty receipt starts it and hands the
		// receipt to ChargeCp.
		if (string.IsNullOrEmpty(receipt))
		{
			GameModel.Current.IndicatorController.EndIndicator();
			return;
		}
		GameModel.Current.IndicatorController.BeginIndicator();
		GameModel.Current.CpCharger.ChargeCp(receipt);
	}
	
	private void WebViewLoadFinished(string Value)
	{
		OnReceived("WebViewLoadFinished", Value);
	}
	
	private void WebViewLoadError(string Value)
	{
		OnReceived("WebViewLoadError", Value);
	}

	#region Android経由のIABを利用した課金

	/// <summary>
	/// 購入したアイテムのサイン付データを受け取る
	/// </summary>
	/// <param name="purchaseData">何も来ない場合は文字列長0になるため、成功時は送信パラメータをセットする</param>
	private void AndroidPurchaseSignData(string purchaseData)
	{
		OnReceived("AndroidPurchaseSignData", purchaseData);
	}

	/// <summary>
	/// 購入しようとしたアイテムが既に購入済みの場合に通知される
	/// </summary>
	private void AndroidItemAlreadyOwned(string a)
	{
		OnReceived("AndroidItemAlreadyOwned", a);
	}

	/// <summary>
	/// 消費可能な購入アイテムがもうない場合に通知される
	/// </summary>
	private void IsNoRestoreItem(string isNone)
	{
		// Only the exact text "true" is forwarded.
		if(isNone == "true"){
			OnReceived("IsNoRestoreItem", isNone);
		}
	}

	/// <summary>
	/// Android端末でIABが使用できない場合通知される
	/// </summary>
	private void AndroidIABv3NotUsable(string a)
	{
		OnReceived("AndroidIABv3NotUsable", a);
	}
	#endregion


    /// <summary>
    /// レポートページから各種情報を取得します
    /// </summary>
    private void OpenBattleReport(string reportId)
    {
		OnReceived("OpenBattleReport", reportId);
    }

	/// <summary>
	/// Single exit for forwarded messages, so listeners switch on the name string. When there are
	/// no subscribers, it does nothing.
	/// </summary>
	public void OnReceived(string _hookMethodName, string _value)
	{
		if(this.MessageReceived != null)
		{
			this.MessageReceived(_hookMethodName, _value);
		}
	}
	
	// URLスキーム経由の遷移
	void ChangeSceneBySchema(string sceneName) 
	{
		//ログインしていない場合は遷移しない
		if (!GameModel.Current.LoginInfo.IsLogin) { return; }
		
		// Runs only when logged in. Otherwise the call is ignored.
		GameModel.Current.SceneChanger.Change(sceneName);
	}
}
