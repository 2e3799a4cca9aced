/*
 * Holds a skill's id, level and experience, and answers level questions by looking up the skill's
 * master data and the global default cap on GameModel.Current.Master. GetNextExp, IsMaxLevel,
 * IsLimitBreak and CanLimitBreak read that shared model at call time, so their results follow
 * whatever master data is loaded.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
    // skill
    public class Skill : IJsonLoadable<Skill>
    {
        #region Constructor
        public Skill()
        {
        }
        public Skill(int skillId, int skillLevel, int skillExp)
        {
            SkillId = skillId;
            SkillLevel = skillLevel;
            SkillExp = skillExp;
        }
        #endregion

        #region Properties
        #endregion

        #region Instance Properties
        public int SkillId { get; set; }
        public int SkillLevel { get; set; }
        public int SkillExp { get; set; }
        #endregion

        #region Instance Methods

        /// <summary>
        /// Shallow copy through MemberwiseClone. All three fields are ints, so the copy shares
        /// nothing with the original.
        /// </summary>
        public Skill Clone()
		{
			return MemberwiseClone() as Skill;
		}
		
		public Solleren.TSS.RPC.SkillMaster GetSkillMaster()
		{
            return GameModel.Current.Master.GetSkillMaster( SkillId );
		}

		/// <summary>
		/// The master computes the remaining experience from this skill's level and experience.
		/// </summary>
		public int GetNextExp()
		{
			return GetSkillMaster().GetNextExp( SkillLevel, SkillExp );
		}

		/// <summary>
		/// True only at max level, not yet past the default cap, and with a level below the length
		/// of the master's Exp list. Example: with a default cap of 10 and an Exp count of 15,
		/// level 10 qualifies, while level 11 fails because it is already past the cap.
		/// </summary>
		public bool CanLimitBreak()
		{
            var master = GameModel.Current.Master.GetSkillMaster( SkillId );
			return IsMaxLevel() && !IsLimitBreak() && SkillLevel < master.Exp.Count;
		}
		
		/// <summary>
		/// Strictly greater, so at exactly the default cap this is false.
		/// </summary>
		public bool IsLimitBreak()
		{
            return GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel < SkillLevel;
		}
		
		public bool IsMaxLevel()
		{
			// Either cap counts: the level may match the shared default cap or this skill's own
			// MaxLevel.
			return SkillLevel == GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel || SkillLevel == GetSkillMaster().MaxLevel;
		}

        public string GetSkillDetailText( int level )
        {
            var master = GameModel.Current.Master.GetSkillMaster( SkillId );
            return master.GetSkillDetailText( level );
        }

        public override string ToString()
        {
            var items = new string[] { 
                "\"skill_id\":" + SkillId.ToJson(),
                "\"skill_level\":" + SkillLevel.ToJson(),
                "\"skill_exp\":" + SkillExp.ToJson(),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }
        #endregion

        #region IJsonLoadable メンバ

        public Skill LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static Skill Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static Skill Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (Skill)null);
        }
        public static List<Skill> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<Skill>)null);
        }
        #endregion
    }
}
