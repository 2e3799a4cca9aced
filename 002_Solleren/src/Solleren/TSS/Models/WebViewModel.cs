/*
 * Opens server-side PHP pages in a web view, building each URL from HtmlBaseURL, a relative PHP
 * path and a query that always carries the user's TssID. OpenWebViewOnCurrentScene opens a page
 * immediately over the current scene. OpenWebView only stores its arguments in pageParam and
 * changes to the "WebView" scene. ShowWebViewPage then opens pageParam, or pops the last history
 * entry when pageParam has no path, and pushes a copy back onto the history stack.
 * ClearWebViewOpenParams empties pageParam, so the next ShowWebViewPage falls back to the history
 * stack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
	public class WebViewModel : ModelBase
	{
		/// <summary>
		/// PHPを開くのに必要なパラメータ
		/// </summary>
		private class WebViewOpenParam
		{
			/// <summary>
			/// ページ読み込み完了時に呼ばれるコールバック
			/// </summary>
			public Action onOpenPage;
			/// <summary>
			/// PHP相対パス
			/// </summary>
			public string phpPath = string.Empty;
			/// <summary>
			/// クエリ
			/// </summary>
			public Dictionary<string, string> queryDictionary = new Dictionary<string, string>();
			/// <summary>
			/// ページ閉じるコールバック
			/// </summary>
			public Action onCloseButton;

			public WebViewOpenParam()
			{
			}

			/// <summary>
			/// onCloseButton is not copied, so a page that reopens from history opens without the
			/// close panel.
			/// </summary>
			public WebViewOpenParam(WebViewOpenParam source)
			{
				phpPath = source.phpPath;
				queryDictionary = new Dictionary<string, string>(source.queryDictionary);
				onOpenPage = source.onOpenPage;
			}
		}

		private const string TSSID_TAG = "TSSID";

		private WebViewOpenParam pageParam = new WebViewOpenParam();
		private Stack<WebViewOpenParam> pageHistory = new Stack<WebViewOpenParam>();


		public WebViewModel(GameModel game) : base(game)
		{
			ClearWebViewOpenParams();
			ClearWebViewHistory();
		}

		/// <summary>
		/// そのシーン上にwebviewを立ち上げて、クローズボタンをつける
		/// </summary>
		/// <param name="phpPath">PHPファイルのパス</param>
		/// <param name="query">クエリ辞書</param>
		/// <param name="onOpenPage">ページを搊ウコールバック</param>
		public void OpenWebViewWithCloseButton(string phpPath, Dictionary<string, string> query = null, Action onOpenPage = null)
		{
			// The close action goes back to the previous scene through SceneChanger.
			OpenWebView(phpPath, query, onOpenPage, () =>
			{
				GameModel.Current.SceneChanger.Back();
			});
		}

		/// <summary>
		/// そのシーンの上にWebviewを立ち上げる
		/// </summary>
		/// <param name="phpPath">PHPファイルのパス</param>
		/// <param name="query">クエリ辞書</param>
		/// <param name="onOpenPage">ページを搊ウコールバック</param>
		public void OpenWebViewOnCurrentScene(string phpPath, Dictionary<string, string> query, Action onOpenPage)
		{
			OpenWebViewOnCurrentScene(phpPath, query, onOpenPage, null);
		}

		/// <summary>
		/// そのシーンの上にWebviewを立ち上げて、クローズボタンをつける
		/// </summary>
		/// <param name="phpPath">PHPファイルのパス</param>
		/// <param name="query">クエリ辞書</param>
		/// <param name="onOpenPage">ページを搊ウコールバック</param>
		/// <param name="onCloseButton">クローズボタンが押された時</param>
		public void OpenWebViewOnCurrentScene(string phpPath, Dictionary<string, string> query, Action onOpenPage, Action onCloseButton)
		{
			// A copy gets TSSID, so the caller's dictionary stays as it was and may hold TSSID.
			query = query == null ? new Dictionary<string, string>() : new Dictionary<string, string>(query);
			query[TSSID_TAG] = GameModel.Current.User.TssID;
			string url = GameModel.Current.HtmlBaseURL + phpPath;
			url = AddQuery(url, query);
			// With no close action the controller opens the page directly; otherwise the page
			// opens with a close panel that calls the action.
			if (onCloseButton == null)
			{
				GameModel.Current.WebViewController.Open(url);
			}
			else
			{
				GameModel.Current.OpenWithWebViewClosePanel(url, onCloseButton);
			}
		}

		/// <summary>
		/// WebView表示(ページ閉じるボタン無し)
		/// </summary>
		/// <param name="phpPath">PHP相対パス</param>
		/// <param name="query">PHPクエリ</param>
		/// <param name="onOpenPage">ページを搊ウコールバック</param>
		public void OpenWebView(string phpPath, Dictionary<string, string> query, Action onOpenPage)
		{
			OpenWebView(phpPath, query, onOpenPage, null);
		}

		/// <summary>
		/// WEBView表示(ページ閉じるボタン有り)
		/// </summary>
		/// <param name="phpPath">PHP相対パス</param>
		/// <param name="query">PHPクエリ</param>
		/// <param name="onOpenPage">ページを搊ウコールバック</param>
		/// <param name="onCloseButton">ページを閉じるボタンを押した時</param>
		public void OpenWebView(string phpPath, Dictionary<string, string> query, Action onOpenPage, Action onCloseButton)
		{
			pageParam.phpPath = phpPath;
			pageParam.onOpenPage = onOpenPage;
			pageParam.onCloseButton = onCloseButton;
			// The query is copied, so later changes to the caller's dictionary do not reach the
			// stored page.
			pageParam.queryDictionary = query != null ? new Dictionary<string, string>(query) : new Dictionary<string, string>();
			GameModel.Current.SceneChanger.Change("WebView");
		}

		/// <summary>
		/// WebViewを表示する
		/// (Sceneの上に乗せかえるほどは大げさない処理の時使用)
		/// </summary>
		public void ShowWebViewPage()
		{
			var user = GameModel.Current.User;
			var url = string.Empty;

			WebViewOpenParam param = null;
			// An empty path means no page is pending, and the most recent history entry is used;
			// Pop throws InvalidOperationException if the stack is empty.
			if (string.IsNullOrEmpty(pageParam.phpPath))
			{
				// データが空なら、スタックに保存しているデータを使用する
				param = pageHistory.Pop();
			}
			else
			{
				// データが空でなければ、現在のページパラメータを使う
				param = pageParam;
			}
			// 取り出したデータはもう一度履歴に積む
			pageHistory.Push(new WebViewOpenParam(param));

			// pageParam itself gets TSSID here; showing it again sets the same key again.
			param.queryDictionary[TSSID_TAG] = user.TssID;
			url = GameModel.Current.HtmlBaseURL + param.phpPath;
			url = AddQuery(url, param.queryDictionary);


			// 常地の上で他のWebViewを操作するためにクローズする
			GameModel.Current.WebViewController.Close();
			if (param.onCloseButton == null)
			{
				GameModel.Current.WebViewController.Open(url);
			}
			else
			{
				GameModel.Current.OpenWithWebViewClosePanel(url, param.onCloseButton);
			}

			// This uses pageParam's callback even when the page came from history.
			if (pageParam.onOpenPage != null)
			{
				pageParam.onOpenPage();
			}
		}

		public void ClearWebViewOpenParams()
		{
			pageParam.phpPath = string.Empty;
			pageParam.onOpenPage = null;
			pageParam.onCloseButton = null;
			pageParam.queryDictionary.Clear();
		}

		public void ClearWebViewHistory()
		{
			pageHistory.Clear();
		}


		/// <summary>
		/// 引数に与えられた辞書をURLに連結させます
		/// </summary>
		/// <param name="url">現在開いているURL</param>
		/// <param name="query">PHPに渡すクエリ辞書</param>
		private string AddQuery(string url, Dictionary<string, string> query)
		{
			// Keys are added in the dictionary's enumeration order, and values are inserted as
			// given without escaping; for example, "a.php" with TSSID x and page 2 gives
			// "a.php?TSSID=x&page=2".
			foreach (KeyValuePair<string, string> kvp in query)
			{
				var key = kvp.Key;
				var value = kvp.Value;

				// Pairs with an empty key or value are skipped and logged as errors instead of
				// being added to the URL.
				if (!string.IsNullOrEmpty(key) &&
					!string.IsNullOrEmpty(value))
				{
					// The first added pair starts the query with "?" and each later one uses "&",
					// which also holds when the path already has a query.
					if (0 <= url.IndexOf("?"))
					{
						url += "&";
					}
					else
					{
						url += "?";
					}

					url += string.Format("{0}={1}", key, value);
				}
				else
				{
					Debug.LogError(string.Format("AddQuery Failed: key[{0}], value[{1}].", key, value));
				}
			}


			return url;
		}
	}
}
