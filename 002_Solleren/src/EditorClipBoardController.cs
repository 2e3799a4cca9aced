/*
 * Replaces the clipboard when not running on a device: setting Text only writes the string to the
 * Unity log, and there is no getter.
 */
using Solleren.TSS.Models.Tasks;
using UnityEngine;

/// <summary>
/// EditorなどのAndroid/iOS端末で動作しない環境で、クリップボードを実行するスタブです。
/// </summary>
class EditorClipBoardController : Solleren.TSS.Models.IClipBoardController
{
    #region IClipBoardController メンバー

    /// <summary>
    /// クリップボードに文字列をセットするエディタで動作させる場合は、Logにとりあえず出力しています。
    /// </summary>
    public string Text
    {
        set
        {
            Debug.Log("Copy Text: " + value);
        }
    }

    #endregion
}
