using UnityEngine;

/// <summary>
/// コラボ抽選：コラボポイント表示
/// </summary>
public class CollaboLotPointView : MonoBehaviour
{
    /// <summary>
    /// ポイントラベル
    /// </summary>
    [SerializeField]
    SpriteText pointLabel;

    /// <summary>
    /// ポイント値
    /// </summary>
    [SerializeField]
    SpriteText pointValue;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize()
    {
        // Only the label is set here; the value waits for SetParams.
        this.pointLabel.Text = TermDefinition.Instance.CollaboLotPointLabel;
    }

    /// <summary>
    /// パラメータセット
    /// </summary>
    public void SetParams(Solleren.TSS.RPC.UserPoint point)
    {
        // The raw collaboration point count, unformatted.
        this.pointValue.Text = point.CollaboPoint.ToString();
    }

    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
    }

    /// <summary>
    /// クローズ
    /// </summary>
    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }
}
