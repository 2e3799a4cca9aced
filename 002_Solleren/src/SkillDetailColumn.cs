/*
 * Shows one skill's gained experience and its level before and after, separated by an arrow. Reset
 * blanks all texts.
 */
using UnityEngine;

/// <summary>
/// 基本合成演出でのスキル経験値Viewクラス
/// </summary>
public class SkillDetailColumn : MonoBehaviour
{
    [SerializeField]
    private SpriteText skillName;
    [SerializeField]
    private SpriteText skilleExp;
    [SerializeField]
    private SpriteText skillBeforeLv;
    [SerializeField]
    private SpriteText skillAfterLv;
    [SerializeField]
    private SpriteText arrow;

    /// <summary>
    /// スキルのデータ設定
    /// </summary>
    /// <param name="name">スキル名</param>
    /// <param name="exp">獲得経験値</param>
    /// <param name="previousLv">合成前のレベル</param>
    /// <param name="currentLv">合成後のレベル</param>
    public void SetData(string name, int exp, int previousLv, int currentLv)
    {
        this.skillName.Text = name;
        this.skilleExp.Text = string.Format(TermDefinition.Instance.EXPPlus, exp);
        this.skillBeforeLv.Text = string.Format(TermDefinition.Instance.Lv, previousLv);
        this.arrow.Text = TermDefinition.Instance.DesignRightArrow;
        // The after level gets the color tag only when it rose: a change from 2 to 3 is tagged, 3
        // to 3 stays plain. The text is assigned here and then appended, so no earlier content
        // carries over.
        this.skillAfterLv.Text = (currentLv > previousLv) ? "[#FF3C3C]" : string.Empty;
        this.skillAfterLv.Text += string.Format(TermDefinition.Instance.Lv, currentLv);
    }

    public void Reset()
    {
        this.skillName.Text = string.Empty;
        this.skilleExp.Text = string.Empty;
        this.skillBeforeLv.Text = string.Empty;
        this.skillAfterLv.Text = string.Empty;
        this.arrow.Text = string.Empty;
    }
}
