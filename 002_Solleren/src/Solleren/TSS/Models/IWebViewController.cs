using System;

namespace Solleren.TSS.Models
{
    public interface IWebViewController
    {
        // Webページが開いたときのハンドラ
        event Action Opened;

        // Webページが閉じたときのハンドラ
        event Action Closed;

        /// <summary>
        /// IsOpenWebPage and IsActive are read-only; IsPrevActive below can be set.
        /// </summary>
        bool IsOpenWebPage { get; }
        bool IsActive { get; }

        // アクティブ状態
        bool IsPrevActive { get; set; }

        /// <summary>
        /// WebViewのキャッシュデータを削除
        /// </summary>
        void ClearWebCache();

        /// <summary>
        /// Webページを開く
        /// </summary>
        /// <param name="path">WebページへのパスもしくはURL</param>
        /// <returns></returns>
        int Open(string path);

        /// <summary>
        /// Webページを開く
        /// </summary>
        /// <param name="path">WebページへのパスもしくはURL</param>
        void OpenURLWithBrowser(string path);

        /// <summary>
        /// 開いているすべてのWebページのViewを閉じる
        /// </summary>
        void Close();

        /// <summary>
        /// Webページを閉じる
        /// </summary>
        /// <param name="viewId">閉じるViewのID</param>
        void Close(int viewId);

        /// <summary>
        /// ゲーム終了確認ダイアログを表示します
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ</param>
        /// <param name="acceptBtnText">ОKボタンのテキスト</param>
        /// <param name="declineBtnText">キャンセルボタンのテキスト</param>
        void ShowGameExitDialog(string title, string message, string acceptBtnText, string declineBtnText);

        /// <summary>
        /// ゲーム終了確認ダイアログを表示します
        /// <para>ボタン一つタイプ。</para>
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ</param>
        /// <param name="closeBtnText">キャンセルボタンのテキスト</param>
        void ShowGameExitDialog(string title, string message, string closeBtnText);

        /// <summary>
        /// ゲーム終了確認ダイアログを表示します
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ</param>
        /// <param name="acceptBtnText">ОKボタンのテキスト</param>
        /// <param name="declineBtnText">キャンセルボタンのテキスト</param>
        void ShowReturnTitleDialog(string title, string message, string acceptBtnText, string declineBtnText);

        /// <summary>
        /// WebViewでのバックする
        /// </summary>
        /// <returns>履歴の一つ前ページに戻した場合はtrueを返します</returns>
        bool WebViewGoBack();

        /// <summary>
        /// WebView内のダイアログアラートの表示設定を取得
        /// </summary>
        /// <returns>表示してもよい場合にはtrue</returns>
        bool GetDialogAlertOption();

        /// <summary>
        /// WebView内のダイアログアラートを表示するかどうかを設定
        /// </summary>
        /// <param name="enabled">表示してもよい場合はtrue</param>
        void SetDialogAlertOption(bool enabled);

        /// <summary>
        /// webViewの表示状態を変更
        /// </summary>
        /// <param name="active">表示する場合はtrue</param>
        void SetWebViewActive(bool active);
    }
}
