/*
 * Fills a fixed, serialized set of candidate rows from the AddableSkills list of a card's skill
 * master. Row i gets a 1-based index label and, when an i-th addable skill exists, its name and
 * formatted probability; otherwise it gets the "Nothing" term and an empty rate.
 */
using Solleren.TSS.Models;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// スキル追加候補列リスト
/// </summary>
public class CardSkillAddCandidateColumnList : MonoBehaviour
{
    [SerializeField]
    System.Collections.Generic.List<CardSkillAddCandidateColumn> addSkillCandidateColumnList;

    /// <summary>
    /// パラメータ設定
    /// </summary>
    public void SetParams(int cardNumber)
    {
        var card = GameModel.Current.Master.GetCardMaster(cardNumber);
        var skill = GameModel.Current.Master.GetSkillMaster(card.SkillId);
        for (int i = 0; i < addSkillCandidateColumnList.Count; i++)
        {
            // スキルインデックスラベル
            var skillIndex = string.Format(TermDefinition.Instance.SkillDetailAddCandidate, (i + 1));

            // スキル名、スキル確率
            var exist = i < skill.AddableSkills.Count;
            // For example, with 3 rows and 2 addable skills the third row shows Nothing. Addable
            // skills beyond the row count are never shown.
            var skillName = exist ? GameModel.Current.Master.GetSkillMaster(skill.AddableSkills[i].SkillId).SkillName : TermDefinition.Instance.Nothing;
            var prob = exist ? string.Format(TermDefinition.Instance.SkillDetailSuccessRate, skill.AddableSkills[i].Probability) : string.Empty;
            addSkillCandidateColumnList[i].SetParams(skillIndex, skillName, prob);
        }
    }
}
