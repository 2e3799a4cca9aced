/*
 * Replaces the device loading indicator in the editor by turning the Unity modal overlay on in
 * BeginIndicator and off in EndIndicator.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using UnityEngine;

/// <summary>
/// EditorなどのAndroid/iOS端末で動作しない環境で、ゲームを操作するスタブです。
/// </summary>
public class EditorIndicatorController : IIndicatorController
{
    #region IIndicatorController メンバー

    public void BeginIndicator()
    {
        Assets.Scripts.Common.UnityModalManager.EnableModal();
    }

    public void EndIndicator()
    {
        Assets.Scripts.Common.UnityModalManager.DisableModal();
    }
    #endregion
}
