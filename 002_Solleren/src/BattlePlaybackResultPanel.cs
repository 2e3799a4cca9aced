/*
 * A win/lose banner shown at the end of a battle replay. Show picks the sprite area and effect for
 * the result and stores a callback. Hide, reached by tapping the close button, deactivates the
 * panel and runs that callback once. A second Show while the panel is active is ignored, so its
 * callback is never stored or run.
 */
using System;
using UnityEngine;

public class BattlePlaybackResultPanel : MonoBehaviour
{
    [SerializeField] SimpleSprite resultSprite;
    [SerializeField] UIButton closeButton;
    [SerializeField] ParticleSystem winParticleEffect;

    /// <summary>
    /// The win and lose images share one texture and differ only in the U offset; each rect is half
    /// the texture wide.
    /// </summary>
    static readonly Rect winSpriteUVs = new Rect(0f, 0.62109375f, 0.5f, 0.19921875f);
    static readonly Rect loseSpriteUVs = new Rect(0.5f, 0.62109375f, 0.5f, 0.19921875f);

    Action onHide;

    private void Awake()
    {
        closeButton.Text = TermDefinition.Instance.Close;
        closeButton.SetInputDelegate(this.OnCloseButtonPress);
    }

    /// <summary>
    /// 結果パネルを表示する.
    /// </summary>
    /// <param name="result">true : 勝ち / false : 負け</param>
    /// <param name="onHide">コールバック</param>
    public void Show(bool result, Action onHide)
    {
        if (gameObject.activeSelf)
        {
            // 呼ばれるタイミングによっては重なって表示されてしまうので活性されてたら二重に表示しない
            return;
        }

        Utility.SetActive(gameObject, true);

        this.onHide = onHide;
        SetResultSprite(result);
        StartResultEffect(result);
    }

    public void Hide()
    {
        Utility.SetActive(gameObject, false);
        if (onHide != null)
        {
            this.onHide();
            // Cleared after the call so that a repeated Hide does not run the callback again.
            this.onHide = null;
        }
    }

    /// <summary>
    /// 結果を表示するエフェクトを開始する.
    /// </summary>
    /// <param name="result">true : 勝ち / false : 負け</param>
    void StartResultEffect(bool result)
    {
        if (result)
        {
            this.resultSprite.animation.Play("DuelWin");
            this.winParticleEffect.Clear(); // 連続で呼び出されるのを考慮してクリアしておく
            this.winParticleEffect.Play();
        }
        else
        {
            this.resultSprite.animation.Play("DuelLose");
            // Clearing on a loss as well removes particles still running from an earlier win.
            this.winParticleEffect.Clear();
            this.winParticleEffect.Stop();
        }
    }

    /// <summary>
    /// 結果を表示するスプライトを設定する.
    /// </summary>
    /// <param name="result">true : 勝ち / false : 負け</param>
    void SetResultSprite(bool result)
    {
        var uv = result ? winSpriteUVs : loseSpriteUVs;
        this.resultSprite.SetUVs(uv);
    }
    
    private void OnCloseButtonPress(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;
        this.Hide();
    }
}
