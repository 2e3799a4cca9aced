/*
 * Shows one skill change row: the old name and level, an arrow, then the new name and level. The
 * new values are prefixed with a color tag. Reset blanks all five texts.
 */
using UnityEngine;

/// <summary>
/// 基本合成演出でのスキル*進化Viewクラス
/// </summary>
public class SkillChangeColumn : MonoBehaviour
{
    [SerializeField]
    private SpriteText beforeSkillName;
    [SerializeField]
    private SpriteText afterSkillName;
    [SerializeField]
    private SpriteText beforeLv;
    [SerializeField]
    private SpriteText afterLv;
    [SerializeField]
    private SpriteText arrow;

    /// <summary>
    /// データの設定
    /// </summary>
    /// <param name="beforeName">変化前のスキル名</param>
    /// <param name="afterName">変化後のスキル名</param>
    /// <param name="beforeLevel">変化前のレベル</param>
    /// <param name="afterLevel">変化後のレベル</param>
    public void SetData(string beforeName, string afterName, int beforeLevel, int afterLevel)
    {
        this.beforeSkillName.Text = beforeName;
       this.afterSkillName.Text = "[#FF3C3C]"+afterName;
        // The Lv term is a format string that takes the level, and both sides use it.
        this.beforeLv.Text = string.Format(TermDefinition.Instance.Lv, beforeLevel);
        this.afterLv.Text = "[#FF3C3C]" + string.Format(TermDefinition.Instance.Lv, afterLevel);
        this.arrow.Text = TermDefinition.Instance.DesignRightArrow;
    }

    public void Reset()
    {
        this.beforeSkillName.Text = string.Empty;
        this.afterSkillName.Text = string.Empty;
        this.beforeLv.Text = string.Empty;
        this.afterLv.Text = string.Empty;
        this.arrow.Text = string.Empty;
    }
}
