/*
 * Shows a stocked skill's name and level, MP cost, experience to the next level and, if present,
 * its detail text, finding each child object by name every time SetData runs.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class SkillDetailInfoView : MonoBehaviour
{
    //セット可能なSPスキルの詳細情報を表示。MP＋次のレベルまでの経験値

    public void SetData(Solleren.TSS.RPC.Skill skill)
    {
        //スキル名、レベル
        var skillMaster = GameModel.Current.Master.GetSkillMaster(skill.SkillId);

        // The children TopLabel, MiddleLabel, MiddleAmount, BottomLabel and BottomAmount must each
        // exist with a SpriteText; only Comment is optional.
        SpriteText skillNameLabel = gameObject.transform.FindChild("TopLabel").GetComponent<SpriteText>();
        skillNameLabel.Text = skillMaster.SkillName + " Lv" + skill.SkillLevel;

        //消費MP
        SpriteText mpLabel = gameObject.transform.FindChild("MiddleLabel").GetComponent<SpriteText>();
        SpriteText mp = gameObject.transform.FindChild("MiddleAmount").GetComponent<SpriteText>();
        mpLabel.Text = TermDefinition.Instance.Consumption + TermDefinition.Instance.MP;
        mp.Text = skillMaster.GetMp(skill.SkillLevel).ToString();

        //経験値ゲージ
        SpriteText expLabel = gameObject.transform.FindChild("BottomLabel").GetComponent<SpriteText>();
        SpriteText exp = gameObject.transform.FindChild("BottomAmount").GetComponent<SpriteText>();
        // The remaining experience comes from the skill itself, not from the master as in
        // SkillDetail, and 0 means max level.
        int nextExp = skill.GetNextExp();

        if (nextExp == 0)
        {   //最大LV
            expLabel.Text = "[#E495FF]" + TermDefinition.Instance.IsLevelMax;
            exp.Text = string.Empty;
        }
        else
        {
            expLabel.Text = TermDefinition.Instance.ToNextLevel;
            exp.Text = string.Format(TermDefinition.Instance.EXP, nextExp);
        }

        Transform commentLabelObj = gameObject.transform.FindChild("Comment");

		if (commentLabelObj != null) {
			SpriteText comment = commentLabelObj.GetComponent<SpriteText>();
            var master = GameModel.Current.Master.GetSkillMaster(skill.SkillId);
            // The detail text is looked up by the skill's level.
            comment.Text = master.GetSkillDetailText(skill.SkillLevel);
		}
    }
}
