/*
 * Reads configuration TextAssets in Awake and writes their values into GameModel.Current.Config
 * and GameModel.Current.MobageMode. ReadData splits an asset into non-empty lines and drops those
 * starting with "//". ParseData splits each remaining line on ';' and keeps only lines that yield
 * exactly a key and a value. Keys read with the indexer must exist, or a KeyNotFoundException
 * stops Awake at that point; sections guarded by a null check or TryGetValue tolerate absence.
 */
#region Namespace
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using UnityEngine;
#endregion

public class ConfigReader : MonoBehaviour
{
    [SerializeField]
    public TextAsset settingData;
    [SerializeField]
    public TextAsset versionData;
    [SerializeField]
    public TextAsset appDriverSetting;
    [SerializeField]
    public TextAsset mobageSetting;
    [SerializeField]
    public TextAsset noahSetting;
    [SerializeField]
    public TextAsset sollerenPlaySetting;
    [SerializeField]
    public TextAsset googleAnalyticsSetting;
    [SerializeField]
    public TextAsset googleConversionTrackingSetting;
    [SerializeField]
    public TextAsset partytrackSetting;

    private void Awake()
    {      
        var dic_setting = this.ParseData(this.settingData, new[] { ';' });

        // Every key containing "base_url" anywhere contributes, in the dictionary's enumeration
        // order, so "base_url" and "base_url2" both give entries.
        GameModel.Current.Config.BaseURL = dic_setting.Where(t => t.Key.IndexOf("base_url") != -1).Select(s => s.Value).ToList();
        GameModel.Current.ResetHtmlAndAPIBaseURL();

        GameModel.Current.Config.NoticeURL = dic_setting["notice_url"];
        GameModel.Current.Config.StoreURL = dic_setting["store_url"];
        GameModel.Current.Config.Language = dic_setting["language"];
        GameModel.Current.Config.AssetVersion = dic_setting["asset_version"];
        // The client version is the first non-comment line of versionData; an asset with no such
        // line throws on index 0.
        GameModel.Current.Config.ClientVersion = this.ReadData(this.versionData)[0];

        var isStealthLoginEnabled = "false";
        // TryGetValue sets the out value to null when the key is absent, replacing "false"; null
        // and any text other than exactly "true" both give false.
        dic_setting.TryGetValue("is_stealth_login_enabled", out isStealthLoginEnabled);
        GameModel.Current.Config.IsStealthLoginEnabled = isStealthLoginEnabled == "true";

        // Optional section, skipped when the asset is unassigned; once assigned, every listed key
        // is required, and Boolean.Parse accepts "true" or "false" in any letter case and throws
        // on anything else.
        if (this.noahSetting != null)
        {
          var noah_setting = this.ParseData(this.noahSetting, new[] { ';' });
          GameModel.Current.Config.NoahSetting = new GameModel.NoahSettingData(noah_setting["app_id"],
                                                                                noah_setting["secret_key"],
                                                                                noah_setting["action_id"],
                                                                                Boolean.Parse(noah_setting["debug_mode"]));
        }

		// Same rule as above: skipped when unassigned, otherwise all six keys must be present.
		if (this.sollerenPlaySetting != null)
		{
			var aimingplay_setting = this.ParseData(this.sollerenPlaySetting, new[] { ';' });
			GameModel.Current.Config.SollerenPlaySetting = new GameModel.SollerenPlaySettingData(aimingplay_setting["server_url"],
			                                                                                 aimingplay_setting["dev_server_url"],
			                                                                                 aimingplay_setting["title_key"],
			                                                                                 aimingplay_setting["init_url"],
			                                                                                 aimingplay_setting["redirect_url"],
			                                                                                 aimingplay_setting["billings_url"]);
		}

        if (this.googleAnalyticsSetting != null)
        {
          var ga_setting = this.ParseData(this.googleAnalyticsSetting, new[] { ';' });
          GameModel.Current.Config.GoogleAnalyticsSetting =
            new GameModel.GoogleAnalyticsSettingData(ga_setting["property_id"],
                                                    Boolean.Parse(ga_setting["debug_mode"]));
        }

		var mobageMode = String.Empty;
		// An absent key leaves mobageMode null, which maps to false; otherwise the test is a
		// case-sensitive substring match, so "true" and "not_true" give true while "True" gives
		// false.
		dic_setting.TryGetValue("mobage_mode", out mobageMode);
		if (string.IsNullOrEmpty(mobageMode))
		{
			GameModel.Current.MobageMode = false;
		}
		else
		{
			GameModel.Current.MobageMode = mobageMode.Contains("true");
		}

        // Loaded from Resources at "Config/ConversionTrackingSetting" rather than from a
        // serialized field; when nothing is found there the section is skipped.
        var gct_setting = (TextAsset)Resources.Load("Config/ConversionTrackingSetting");
        if (gct_setting != null)
        {
          var dic_googleConversionTracking = this.ParseData(gct_setting, new[] { ';' });
          GameModel.Current.Config.GoogleConversionTrackingSetting =
            new GameModel.GoogleConversionTrackingSettingData(
                        dic_googleConversionTracking["conversion_id"],
                        dic_googleConversionTracking["installing_label"],
                        dic_googleConversionTracking["billing_conversion_label"],
                        dic_googleConversionTracking["tap_label"],
                        dic_googleConversionTracking["tap_screen_name"],
                        dic_googleConversionTracking["tutorial_label"],
                        dic_googleConversionTracking["tutorial_screen_name"],
                        dic_googleConversionTracking["billing_label"],
                        dic_googleConversionTracking["billing_screen_name"],
                        dic_googleConversionTracking["app_client_version"]);
        }

		// Unlike the earlier sections, each key here is optional: a missing one is logged and its
		// default of false, 0 or empty is kept, while a present but malformed value still throws
		// from bool.Parse or int.Parse.
		var partytrackSettingDict = this.ParseData(partytrackSetting, new[] { ';' });
		bool partytrackDebugLog = false;
		int partytrackAppId = 0;
		string partytrackAppKey = string.Empty;
		int partytrackEventIdRegistUser = 0;
		int partytrackEventIdCompleteTutorial = 0;
		string partytrackItemPriceCurrency = string.Empty;
		int partytrackEventIdTapToStart = 0;
		
		if(partytrackSettingDict.ContainsKey("DebugLog"))
		{
			partytrackDebugLog = bool.Parse(partytrackSettingDict["DebugLog"]);
		}
		else
		{
			Debug.Log ("Error / PartytrackSetting 'DebugLog' Key not found.");
		}
		
		if(partytrackSettingDict.ContainsKey("AppId"))
		{
			partytrackAppId = int.Parse(partytrackSettingDict["AppId"]);
		}
		else
		{
			Debug.Log ("Error / PartytrackSetting 'AppId' Key not found.");
		}
		
		if(partytrackSettingDict.ContainsKey("AppKey"))
		{
			partytrackAppKey = partytrackSettingDict["AppKey"];
		}
		else
		{
			Debug.Log ("Error / PartytrackSetting 'AppKey' Key not found.");
		}
		
		if(partytrackSettingDict.ContainsKey("EventId_RegistUser"))
		{
			partytrackEventIdRegistUser = int.Parse(partytrackSettingDict["EventId_RegistUser"]);
		}
		else
		{
			Debug.Log ("Error / PartytrackSetting 'EventId_Registuser' Key not found.");
		}
		
		if(partytrackSettingDict.ContainsKey("EventId_CompleteTutorial"))
		{
			partytrackEventIdCompleteTutorial = int.Parse(partytrackSettingDict["EventId_CompleteTutorial"]);
		}
		else
		{
			Debug.Log ("Error / PartytrackSetting 'EventId_CompleteTutorial' Key not found.");
		}
		
		if(partytrackSettingDict.ContainsKey("ItemPriceCurrency"))
		{
			partytrackItemPriceCurrency = partytrackSettingDict["ItemPriceCurrency"];
		}
		else
		{
			Debug.Log ("Error / PartytrackSetting 'ItemPriceCurrency' Key not found.");
		}
		
		if(partytrackSettingDict.ContainsKey("EventId_TapToStart"))
		{
			partytrackEventIdTapToStart = int.Parse(partytrackSettingDict["EventId_TapToStart"]);
		}
		else
		{
			Debug.Log ("Error / PartytrackSetting 'EventId_TapToStart' Key not found.");
		}
		
		// Built even when every key was missing, in which case it holds only the defaults.
		GameModel.Current.Config.PartytrackSetting = new GameModel.PartytrackSettingData(
														partytrackDebugLog,
														partytrackAppId,
														partytrackAppKey,
														partytrackEventIdRegistUser,
														partytrackEventIdCompleteTutorial,
														partytrackItemPriceCurrency,
														partytrackEventIdTapToStart
														);
    }

    /// <summary>
    /// 設定ファイルからデータを取得
    /// </summary>
    /// <param name="asset"></param>
    /// <returns></returns>
    private List<string> ReadData(TextAsset asset)
    {
        // Splitting on both '\n' and '\r' with RemoveEmptyEntries means CRLF endings and blank
        // lines yield no entries. Lines are not trimmed, so a line with spaces before "//" is kept
        // and trailing spaces stay in values.
        var list = new List<string>();

        // 改行区切りで配列化
        var array = asset.text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var one in array)
        {
            // 先頭文字が'/''/'ならコメントとみなす
            if (one[0] == '/' && one[1] == '/')
            {
                continue;
            }

            list.Add(one);
        }

        return list;
    }

    /// <summary>
    /// 設定ファイルから指定した文字列で分割して、辞書を作る
    /// </summary>
    /// <param name="asset"></param>
    /// <param name="separators"></param>
    /// <returns></returns>
    private Dictionary<string, string> ParseData(TextAsset asset, char[] separators)
    {
        // Example: "a;b" gives key "a" and value "b"; "a;b;c" is skipped; "a;" splits to one part
        // and is skipped, so an empty value cannot be written; ";a;;b" still gives "a" and "b"
        // because empty parts are dropped.
        var dic = new Dictionary<string, string>();

        var list = this.ReadData(asset);

        foreach (var one in list)
        {
            // ０番目の文字列がキー、１番目の文字列が値という辞書を作る
            var dt = one.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            // 数が２つでなかったらスルー
            if (dt.Length != 2) continue;

            // Add throws ArgumentException on a repeated key, so each key may appear only once per
            // file.
            dic.Add(dt[0], dt[1]);
        }

        return dic;
    }
}
