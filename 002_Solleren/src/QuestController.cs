/*
 * Opens the quest web view when the scene loads and passes quest navigation requests from that
 * page to the navigation controller. Start logs a start event, subscribes to hook messages and
 * errors, picks the tutorial or quest index URL, and plays the game music. A StartQuestNaviShow
 * hook carries URL-escaped JSON whose asset and next-scene names go to
 * QuestNavigationController.StartQuestNavi; errors instantiate the reload prefab.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Network.Json;


public class QuestController : EventDrivenBehavior
{
    #region serialize members
    [SerializeField]
    private QuestNavigationController navigationController = null;
    [SerializeField]
    GameObject reloadPrefab = null;
    #endregion

    #region MonoBehaviour members
    void Start()
    {
        GameModel.Current.KpiDriver.LogEvent("GameStart");

        GameModel.Current.HookController.MessageReceived += HookRecieved;
        AddDisposable(GameModel.Current.HookController, x => x.MessageReceived -= HookRecieved);
        GameModel.Current.Errored += ErrorResponsed;
        AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

        string tss_id = GameModel.Current.User.TssID;
        GameModel.Current.WebViewController.Close();
        string url = string.Empty;
        // A pending quest id is used once and cleared after the URL is built, e.g. id 5 gives
        // HtmlBaseURL + "/quest/tutorial.php?id=5", so the next Start falls back to the index
        // page.
        if (!string.IsNullOrEmpty(GameModel.Current.URLQuestID))
        {
            url = GameModel.Current.HtmlBaseURL + "/quest/tutorial.php?id=" + GameModel.Current.URLQuestID;
            GameModel.Current.URLQuestID = null;
        }
        else
        {
            url = GameModel.Current.HtmlBaseURL + "/quest/index.php?TSSID=" + tss_id;
        }
        GameModel.Current.WebViewController.Open(url);

        SoundController.PlayGameBgm();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        navigationController = null;
        reloadPrefab = null;
    }
    #endregion

    #region private members
    void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }

    private void HookRecieved(string hook_name, string assetDataJson)
    {
        if (hook_name == "StartQuestNaviShow")
        {
            string assetName = null;
            string nextSceneName = null;
            // The payload is unescaped before parsing. A missing key leaves its name null, and
            // StartQuestNavi returns without doing anything when the asset name is null or empty.
            string textEncodeAssetDataJson = WWW.UnEscapeURL(assetDataJson);
            LitJson.Solleren.JsonData assetData = LitJson.Solleren.JsonMapper.ToObject(textEncodeAssetDataJson);
            LitJson.Solleren.JsonData json_data;
            if (assetData.TryGetValue("asset_name", out json_data))
            {
                assetName = (string)json_data;
            }
            if (assetData.TryGetValue("next_scene_name", out json_data))
            {
                nextSceneName = (string)json_data;
            }
            navigationController.StartQuestNavi(assetName, nextSceneName);
        }
    }
    #endregion
}
