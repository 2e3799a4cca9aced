using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    /// <summary>
    ///  シーン遷移のリクエストインターフェース
    /// </summary>
    public interface ISceneChanger
    {
        /// <summary>
        /// 現在のシーンが遷移する直前にコールするコールバック
        /// </summary>
        event Action OnBeforeSceneChange;

        /// <summary>
        /// 現在のシーンが遷移する直前にコールするコールバックを空にする
        /// </summary>
        void ClearOnBeforeSceneChangeAction();



        /// <summary>
        /// IsFadeOut lets callers wait for a fade before acting.
        /// </summary>
        bool IsFadeOut { get; }
        /// <summary>
        /// ChangedSynchronize can be read and set by callers.
        /// </summary>
        bool ChangedSynchronize { get; set; }


        // <summary>
        /// シーンスタックをクリア
        /// </summary>
        void Clear();

        /// <summary>
        /// 1つ前のシーンに戻る
        /// </summary>
        bool Back();

        /// <summary>
        /// シーン変更前に表示するスクリーンを指定してシーンを変更する
        /// </summary>
        void Change(string sceneName, bool isSceneStack, string screenPrefabName);

        /// <summary>
        /// シーン遷移
        /// </summary>
        /// <param name="sceneName">遷移先のシーン名</param>
        void Change(string sceneName);

        /// <summary>
        /// Changes the scene, showing screenPrefabName during the change.
        /// </summary>
        void Change(string sceneName, string screenPrefabName);

        /// <summary>
        /// Pops the scene stack, then changes scenes.
        /// </summary>
        void ChangeSceneAfterPop(string sceneName);

        /// <summary>
        /// シーン強制遷移
        /// </summary>
        /// <param name="sceneName">遷移先のシーン名</param>
        /// <remarks>フェードなしでシーン遷移</remarks>
        void ForceChange(string sceneName);

        /// <summary>
        /// FadeIn and AdjustScreen are separate from the change calls.
        /// </summary>
        void FadeIn();
        
        void Reload();

        void AdjustScreen();

        /// <summary>
        /// Replaces the whole scene stack, so Back then follows the given stack.
        /// </summary>
        void SetStaticState(Stack<string> sceneStack);

        /// <summary>
        /// Name of the scene before the current one.
        /// </summary>
        String PrevSceneName { get; }
    }
}
