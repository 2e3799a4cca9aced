/*
 * Replaces the web view when not running on a device. Open hands the URL to the system browser
 * through Application.OpenURL, then raises Opened, while Close raises Closed without touching any
 * view. Dialog, cache and browser methods do nothing, and WebViewGoBack returns false where the
 * Android controller returns true. Only the open counter and the active flags hold state.
 */
using System;
using Solleren.TSS.Models;
using LitJson.Solleren;
using UnityEngine;


/// <summary>
/// EditorなどのAndroid/iOS端末で動作しない環境でWebViewを操作するスタブです。
/// </summary>
public class EditorWebViewController : IWebViewController
{
    #region IWebViewController メンバー

    public event Action Opened;
    public event Action Closed;

    /// <summary>
    /// Counts Open calls; IsOpenWebPage is true whenever this is non-zero.
    /// </summary>
    private int openWebPageCount = 0;

    #region プロパティ

    public bool IsOpenWebPage { get { return this.openWebPageCount != 0; } }
    public bool IsActive { get { return _isActive; } private set { _isActive = value; } }
    private bool _isActive = true;
    public bool IsPrevActive { get { return _isPrevActive; } set { _isPrevActive = value; } }
    private bool _isPrevActive = true;
    #endregion

    public void ClearWebCache()
    {
        //NOP
    }

    public int Open(string path)
    {
        this.openWebPageCount++;
        this.IsActive = true;
        Debug.Log("Open URL :" + path);
        Application.OpenURL(path);
        if (this.Opened != null) this.Opened();
        // No real view exists, so 0 is returned as the view ID.
        return 0;
    }

    public void OpenURLWithBrowser(string path)
    {
        //NOP
    }

    /// <summary>
    /// 指定ビューを閉じる。
    /// </summary>
    public void Close()
    {
        // Closing changes neither the counter nor IsActive; it only notifies listeners.
        if (this.Closed != null) this.Closed();
    }

    public void Close(int viewId)
    {
        if (this.Closed != null) this.Closed();
    }
    #endregion

    #region IGameExitDialog メンバー
    /// <summary>
    /// ゲーム終了ダイアログを表示します。
    /// </summary>
    /// <param name="title">ダイアログのタイトル文字列</param>
    /// <param name="message">ダイアログのメッセージ文字列</param>
    /// <param name="acceptBtnText">OKボタンの文字列</param>
    /// <param name="declineBtnText">キャンセルボタンの文字列</param>
    public void ShowGameExitDialog(string title, string message, string acceptBtnText, string declineBtnText)
    {
        //NOP
    }

    /// <summary>
    /// ゲーム終了ダイアログを表示します。
    /// </summary>
    /// <param name="title">ダイアログのタイトル文字列</param>
    /// <param name="message">ダイアログのメッセージ文字列</param>
    /// <param name="closeBtnText">閉じるボタンの文字列</param>
    public void ShowGameExitDialog(string title, string message, string closeBtnText)
    {
        //NOP
    }

    /// <summary>
    /// タイトル画面に戻る前の確認ダイアログを表示します。
    /// </summary>
    /// <param name="title">ダイアログのタイトル文字列</param>
    /// <param name="message">ダイアログのメッセージ文字列</param>
    /// <param name="acceptBtnText">OKボタンの文字列</param>
    /// <param name="declineBtnText">キャンセルボタンの文字列</param>
    public void ShowReturnTitleDialog(string title, string message, string acceptBtnText, string declineBtnText)
    {
        //NOP
    }

    public bool WebViewGoBack()
    {
        // With no page history here, this always reports false.
        return false;
    }

    /// <summary>
    /// Androidの各種ダイアログでAlertDialogとToastのどちらを使用しているかを返します。
    /// </summary>
    /// <returns>Alert時はTrue Toast時はFalse</returns>
    public bool GetDialogAlertOption()
    {
        //NOP
        return false;
    }

    /// <summary>
    /// Androidの各種ダイアログでAlertDialogを使用するか、Toastを使用するかの設定を行います。
    /// 設定はネイティブで保持しますので、必要に応じて都度設定してください
    /// </summary>
    /// <param name="enabled">AlertDialogの設定はTrue ToastのFalse</param>
    public void SetDialogAlertOption(bool enabled)
    {
        //NOP
    }
    #endregion

    public void SetWebViewActive(bool active )
    {
        // Only the flag is recorded, since there is no view to show or hide.
        IsActive = active;
    }
}
