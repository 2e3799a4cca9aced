using System;
using Solleren;
using Solleren.Common.Network;
using Solleren.GameModule.PackageManager;
using Solleren.IO;
using Solleren.IO.Backup;
using Solleren.TSS;
using Solleren.TSS.Common.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Popup;
using Solleren.TSS.RPC;
using AppGlobal = Solleren.TSS.Global;

/// <summary>
/// シーンオブジェクト
/// </summary>
internal struct SceneObject
{
    /// <summary>
    /// フッター識別No
    /// </summary>
    public int SceneFooterIndex;

    /// <summary>
    /// Application.LoadLevelで使われるシーン名
    /// </summary>
    public string ApplicationLevelName;

    /// <summary>
    /// シーン名
    /// </summary>
    public string SceneName;

    /// <summary>
    /// シーン固有関数
    /// </summary>
    public Action SceneRelatedFunction;
}
