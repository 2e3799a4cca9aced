/*
 * Drives a modal with three web-link buttons and a close button. Start attaches a tap handler to
 * each button. A link tap opens a path under GameModel.Current.HtmlBaseURL in a web view and hides
 * the modal at once. When that web view's close panel finishes, or when the close button is
 * tapped, the modal hides and asks Noah for a rectangle banner. Callers can set the header,
 * sub-message and back-button text, and a cache-clear flag. The flag is only read in OnEnable, so
 * it must be set before the object is activated to affect that activation.
 */
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// プラットフォーム連携モーダルのバストを操作する
/// </summary>
public class PlatformMenuController : MonoBehaviour
{
	/// <summary>
	/// ヘッダーのスプライトテキスト
	/// </summary>
	[SerializeField]
	private SpriteText headerText;

	/// <summary>
	/// サブ文章のスプライトテキスト
	/// </summary>
	[SerializeField]
	private SpriteText subMessageText;
	
	/// <summary>
	/// Twitterボタン
	/// </summary>
	[SerializeField]
	private UIButton twitterButton;

	/// <summary>
	/// Facebookボタン
	/// </summary>
	[SerializeField]
	private UIButton facebookButton;

	/// <summary>
	/// Smartictボタン
	/// </summary>
	[SerializeField]
	private UIButton smartictButton;
	
	/// <summary>
	/// 戻るボタン
	/// </summary>
	[SerializeField]
	private UIButton closeButton;

	/// <summary>
	/// TwitterのURL
	/// </summary>
	[SerializeField]
	private string twitterURL;

	/// <summary>
	/// Aimingスマートのリクエスト枠組みを含まないURL
	/// </summary>
	[SerializeField]
	private string sollerenSmartictURL;

	/// <summary>
	/// 戻るボタンのメッセージ
	/// </summary>
	private string backButtonMessage = string.Empty;

	/// <summary>
	/// Facebookらリンク
	/// </summary>
	private string facebookURL = "/world/activation_OAuth_facebook.php";

	/// <summary>
	/// 表示に関するクリアする情報があるか
	/// </summary>
	private bool IsClearCache = false;

	/// <summary>
	/// Start sets this to -1, so any value assigned before Start runs is overwritten.
	/// </summary>
	public int PlatformViewId { get; set; }

	// Use this for initialization
	private void Start()
	{
		facebookButton.SetInputDelegate( FacebookButtonDelegate );
		twitterButton.SetInputDelegate( TwitterButtonDelegate );
		smartictButton.SetInputDelegate( SmartictButtonDelegate );
		closeButton.SetInputDelegate( CloseButtonDelegate );
		PlatformViewId = -1;
	}

	/// <summary>
	/// Drops the serialized references when the object is destroyed; no method here checks them for
	/// null afterwards.
	/// </summary>
	private void OnDestroy()
	{
		headerText = null;
		subMessageText = null;
		twitterButton = null;
		facebookButton = null;
		smartictButton = null;
		closeButton = null;
		twitterURL = null;
		sollerenSmartictURL = null;
	}

	/// <summary>
	/// ヘッダーテキストを設定する
	/// </summary>
	/// <param name="message">ヘッダーのテキスト情報</param>
	public void SetHeaderMessage( string message )
	{
		headerText.Text = message;
	}

	/// <summary>
	/// 大見出し文字列を設定する
	/// </summary>
	/// <param name="message">大見出し情報</param>
	public void SetSubMessage( string message )
	{
		subMessageText.Text = message;
	}

	/// <summary>
	/// 戻るボタン文字列を設定する
	/// </summary>
	/// <param name="message">戻るボタン文字列</param>
	public void SetBackButtonMessage( string message )
	{
		this.backButtonMessage = message;
	}

	/// <summary>
	/// 表示に関するクリアする情報があるかを設定する
	/// </summary>
	/// <param name="value">クリアする情報があるか</param>
	public void SetIsClearCache( bool value )
	{
		IsClearCache = value;
	}

	/// <summary>
	/// Runs on every activation, including re-activation after Hide. IsClearCache is never reset
	/// here, so once it is true, each later activation clears the web cache again.
	/// </summary>
	private void OnEnable()
	{
		if( IsClearCache )
		{
			// WebViewControllerからキャッシュクリアを起動
			GameModel.Current.WebViewController.ClearWebCache();
		}
	}

	private void FacebookButtonDelegate( ref POINTER_INFO ptr )
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			_OpenWeb( facebookURL );
			// The modal is hidden as soon as the web view opens. When the web view closes,
			// HideWithNoahShow hides it again, which only adds the banner request.
			Hide();
		}
	}

	private void TwitterButtonDelegate( ref POINTER_INFO ptr )
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			_OpenWeb( twitterURL );
			Hide();
		}
	}

	private void SmartictButtonDelegate( ref POINTER_INFO ptr )
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			_OpenWeb( sollerenSmartictURL );
			Hide();
		}
	}

	/// <summary>
	/// Builds the address as HtmlBaseURL + url, with a TSSID query when the user is logged in. For
	/// example, TssID "abc" with facebookURL gives HtmlBaseURL +
	/// "/world/activation_OAuth_facebook.php?TSSID=abc". When logged out, or when TssID is empty,
	/// nothing is appended.
	/// </summary>
	private void _OpenWeb( string url )
	{
		string tssID = GameModel.Current.LoginInfo.IsLogin ? GameModel.Current.User.TssID : string.Empty;
		GameModel.Current.OpenWithWebViewClosePanel( GameModel.Current.HtmlBaseURL + url + ( tssID != string.Empty ? "?TSSID=" + tssID : string.Empty ),
			() => 
			{
				HideWithNoahShow();
			}
		);
	}

	/// <summary>
	/// Unlike the link buttons, this hides and requests the banner directly, because no web view is
	/// opened.
	/// </summary>
	private void CloseButtonDelegate( ref POINTER_INFO ptr )
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
		{
			HideWithNoahShow();
		}
	}

	private void Hide()
	{
		Utility.SetActive( gameObject, false );
	}

	/// <summary>
	/// Shared by the close button and the web view's close callback. The Noah request uses the same
	/// size and position arguments in both cases.
	/// </summary>
	private void HideWithNoahShow()
	{
		Hide();
		NoahUnity.Noah.Instance.GetBannerView( NoahUnity.Noah.BannerSize.RECTANGLE, 0, 0 );
	}
}
