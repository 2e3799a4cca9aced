/*
 * Lets a user open a web page in the game's web view and keep one bookmark, a URL and a name, in
 * PlayerPrefs. Start seeds the bookmark on first run and registers the tap handlers. OnBookmark
 * copies the saved pair into the inputs, OnRecordBookmark stores the inputs, and OnOpenUrl
 * dismisses the panel and opens the typed address.
 */
using UnityEngine;

using Solleren.TSS.Models;

public class UrlPanelController : MonoBehaviour
{
	public const string keyCheckDesignUrl = "CheckDesignUrl";
	public const string keyCheckDesignUrlBookmarkName = "CheckDesignUrlBookmarkName";

	[SerializeField] UITextField urlInput;
	[SerializeField] UIButton openHtmlBtn;
	[SerializeField] UIButton recordBookmarkBtn;
	[SerializeField] UIButton bookmarkBtn;
	[SerializeField] UITextField nameInput;

	void Start() {
		// 初回起動時はセッターがないのでDefaultを登録しておく
		if (!PlayerPrefs.HasKey (keyCheckDesignUrl)) {
			// Both keys are seeded only when the URL key is missing, so a saved bookmark is never
			// overwritten here.
			PlayerPrefs.SetString (keyCheckDesignUrl, "http://design-preview.example/~reviewer/list.html");
			PlayerPrefs.Save ();
			PlayerPrefs.SetString (keyCheckDesignUrlBookmarkName , "reviewer");
			PlayerPrefs.Save ();
			bookmarkBtn.Text = PlayerPrefs.GetString (keyCheckDesignUrlBookmarkName);
		}

		// 各ボタンのイベントを登録
		openHtmlBtn.SetInputDelegate(OnOpenUrl);
		recordBookmarkBtn.SetInputDelegate(OnRecordBookmark);	
		bookmarkBtn.SetInputDelegate(OnBookmark);

		// テキストボックスを更新
		bookmarkBtn.Text = PlayerPrefs.GetString (keyCheckDesignUrlBookmarkName);
		// The input always starts at the default address, not the saved bookmark, which loads only
		// on a bookmark tap.
		urlInput.Text = "http://design-preview.example/~reviewer/list.html";
	}

	private void OnOpenUrl( ref POINTER_INFO ptr )
	{
		// Each handler acts only on a tap and ignores other pointer events.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			UIPanel panel = gameObject.GetComponent<UIPanel>();
			panel.Dismiss ();
			GameModel.Current.WebViewController.Close ();
			GameModel.Current.WebViewController.Open (urlInput.Text);
		}
	}

	private void OnBookmark( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// URLの読み出し
			string url = PlayerPrefs.GetString (keyCheckDesignUrl);
			urlInput.Text = url;

			nameInput.Text = PlayerPrefs.GetString (keyCheckDesignUrlBookmarkName);
		}
	}

	private void OnRecordBookmark( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {	
			// URLの保存
			PlayerPrefs.SetString (keyCheckDesignUrl, urlInput.Text);
			PlayerPrefs.SetString (keyCheckDesignUrlBookmarkName, nameInput.Text);
			bookmarkBtn.Text = PlayerPrefs.GetString (keyCheckDesignUrlBookmarkName);
			PlayerPrefs.Save ();
		}
	}
}
