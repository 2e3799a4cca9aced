/*
 * Shows and hides a native Android loading indicator and blocks other input through
 * UnityModalManager while it is up. BeginIndicator enables the block before showing, and
 * EndIndicator lifts it before closing.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Assets.Scripts.Common;

/// <summary>
/// Android用インジケータコントローラクラス
/// 開始時にインジケータ以外の操作がブロックされ、終了時はブロックが解除される
/// </summary>
class AndroidIndicatorController : AndroidControllerBase, IIndicatorController {
    /// <summary>
    /// 開始
    /// </summary>
    public void BeginIndicator(){
        UnityModalManager.EnableModal();
        pluginCallMethod("ShowIndicator");
    }

    /// <summary>
    /// 終了
    /// </summary>
    public void EndIndicator(){
        UnityModalManager.DisableModal();
        pluginCallMethod("CloseIndicator");
    }
}
