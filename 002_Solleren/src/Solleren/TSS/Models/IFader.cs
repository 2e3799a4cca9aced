/*
 * Screen fade contract: fade in or out, optionally with a named screen prefab; only fade-out takes
 * a completion callback. It also sets and unsets a dialog object.
 */
using System;
using UnityEngine;

namespace Solleren.TSS.Models
{
    public interface IFader
    {
        bool IsFadeOut { get; }
        void FadeIn();
        void FadeIn(string screenPrefabName);
        void FadeOut();
        void FadeOut(string screenPrefabName);
        void FadeOut(Action onFadeOutComplete);
        void FadeOut(string screenPrefabName, Action onFadeOutComplete);
        void AdjustScreen();
        void SetCommonDialog( GameObject dialogObject );
        void UnSetCommonDialog();
    }
}
