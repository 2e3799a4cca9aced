// Stand-in for UniWebView, the in-game browser plug-in: a plain stand-in for the native web view.
// It keeps the URL, the insets, the shown state, the URL schemes it listens for and the pages
// loaded (and logs each page's URL, as the address bar would show it); it renders nothing and
// fetches nothing. Load raises OnLoadBegin and then OnLoadComplete (success) in the second Update
// after it, unless Stop comes first: the native view loads on its own, so a view destroyed in the
// frame its Load was asked for raises neither. The start program delivers a tap on a link in the
// page through StandInNavigate: a URL of a listened scheme raises OnReceivedMessage, any other URL
// is loaded.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	public event LoadBeginDelegate OnLoadBegin;
	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	/// <summary>The URL the next Load opens.</summary>
	public string url;

	public UniWebViewEdgeInsets insets { get; set; }

	public bool backButtonEnable { get; set; }

	/// <summary>The URL of the page last loaded.</summary>
	public string currentUrl { get; private set; }

	/// <summary>Stand-in only: whether the view is shown (Show) or hidden (Hide).</summary>
	public bool StandInShown { get; private set; }

	readonly List<string> schemes = new List<string>();
	readonly List<string> history = new List<string>();
	string loadingUrl;
	int framesLoading;

	public void AddUrlScheme(string scheme)
	{
		if (!schemes.Contains(scheme)) schemes.Add(scheme);
	}

	public void Load()
	{
		loadingUrl = url;
		framesLoading = 0;
	}

	public void Stop()
	{
		loadingUrl = null;
	}

	public void Show()
	{
		StandInShown = true;
	}

	public void Hide()
	{
		StandInShown = false;
	}

	/// <summary>Loads the page before the current one, if there is one.</summary>
	public void GoBack()
	{
		if (history.Count < 2) return;
		history.RemoveAt(history.Count - 1);
		loadingUrl = history[history.Count - 1];
		framesLoading = 0;
		history.RemoveAt(history.Count - 1);
	}

	/// <summary>The stand-in keeps no cache.</summary>
	public void CleanCache()
	{
	}

	/// <summary>The stand-in keeps no cookies.</summary>
	public void CleanCookie(string key)
	{
	}

	/// <summary>
	/// Stand-in only: a tap on a link to the given URL in the page. A URL of a scheme added with
	/// AddUrlScheme raises OnReceivedMessage; any other URL is loaded.
	/// </summary>
	public void StandInNavigate(string url)
	{
		var message = new UniWebViewMessage(url);
		if (schemes.Exists(s => string.Equals(s, message.scheme, StringComparison.OrdinalIgnoreCase)))
		{
			if (OnReceivedMessage != null) OnReceivedMessage(this, message);
		}
		else
		{
			loadingUrl = url;
			framesLoading = 0;
		}
	}

	void Update()
	{
		if (loadingUrl == null || ++framesLoading < 2) return;
		string loading = loadingUrl;
		if (OnLoadBegin != null) OnLoadBegin(this, loading);
		// OnLoadBegin may have stopped this load or started another one.
		if (loadingUrl != loading) return;
		loadingUrl = null;
		currentUrl = loading;
		history.Add(loading);
		Debug.Log("UniWebView loaded " + loading);
		if (OnLoadComplete != null) OnLoadComplete(this, true, null);
	}
}
