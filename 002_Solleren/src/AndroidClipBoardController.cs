/*
 * Copies text to the Android clipboard: assigning the write-only Text passes the string to the
 * activity's CopyClipboard method.
 */
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// Android用クリップボードコントローラクラス
/// </summary>
class AndroidClipBoardController : AndroidControllerBase, IClipBoardController {
    /// <summary>
    /// クリップボードに格納する文字列
    /// </summary>
    public string Text {
        set{
            pluginCallMethod("CopyClipboard", value);
        }
    }
}
