/*
 * Holds one skill's master record and answers level, MP and add-on questions about it. Exp lists
 * cumulative experience from level 2 upward and Mp lists MP from level 1, so level queries index
 * them with an offset. AddableTo and the filtered GetAddableSkills read exclusion data and other
 * skill records through GameModel.Current.Master, so that model must be loaded first. ToString
 * writes JSON with snake_case keys, and Parse, ParseList and LoadJson pass JSON to
 * JsonExtensions.Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson.Solleren;

using Solleren.Extensions;
using Solleren.TSS.Models;


namespace Solleren.TSS.RPC
{
    public class SkillMaster : IJsonLoadable<SkillMaster>
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SkillMaster() { }

        /// <summary>
        /// SkillMasterオブジェクトを生成する
        /// </summary>
        public SkillMaster( int skillId, string skillName, string skillComment, int skillType, int skillTarget, Element skillElement,
        List<AddSkill> addableSkills, List<int> exp, List<int> materialExp, List<int> mp, List<Expression> expression )
        {
            SkillId = skillId;
            SkillName = skillName;
            SkillComment = skillComment;
            SkillType = skillType;
            SkillTarget = skillTarget;
            SkillElement = skillElement;
            AddableSkills = addableSkills;
            Exp = exp;
            MaterialExp = materialExp;
            Mp = mp;
            Expression = expression;
        }

        /// <summary>
        /// スキルの最大レベル
        /// </summary>
        public int MaxLevel
        {
            // Exp has no entry for level 1, so its count plus one is the top level; Exp = [10, 30,
            // 60] gives MaxLevel 4.
            get { return this.Exp.Count + 1; }
        }

        /// <summary>
        /// 指定スキルレベル時の累積経験値を取得する
        /// </summary>
        public int GetTotalExp( int skillLevel )
        {
            // Level n reads Exp[n-2]. With [10, 30, 60], level 2 gives 10 and level 4 gives 60.
            // Level 1, zero, negatives and levels above MaxLevel give 0.
            if ( 1 < skillLevel && skillLevel <= this.MaxLevel )
                return this.Exp[skillLevel-2];
            else
                return 0;
        }

        /// <summary>
        /// 指定スキルレベルの次のレベルで必要な経験値を取得する
        /// </summary>
        public int GetNextExp( int skillLevel )
        {
            // With [10, 30, 60], level 2 needs 30 - 10 = 20. At MaxLevel the next total reads 0,
            // so the negative difference is clamped to 0.
            return Math.Max( 0, this.GetTotalExp( skillLevel + 1 ) - this.GetTotalExp( skillLevel ) );
        }

        /// <summary>
        /// 指定スキルレベルの次のレベルで必要な不足分の経験値を取得する
        /// </summary>
        public int GetNextExp( int skillLevel, int skillExp )
        {
            // Level 2 with 25 exp gives 30 - 25 = 5. Reaching or passing the next total, or being
            // at MaxLevel, gives 0.
            return Math.Max( 0, this.GetTotalExp( skillLevel + 1 ) - skillExp );
        }

        /// <summary>
        /// 指定したスキルレベルに対応するMPを取得する
        /// </summary>
        public int GetMp( int skillLevel )
        {
            // Mp[0] is level 1. A null table or a level past its end gives 0, and the level is
            // expected to be at least 1.
            if ( this.Mp != null && skillLevel <= this.Mp.Count )
                return this.Mp[skillLevel-1];
            else
                return 0;
        }

        /// <summary>
        /// スキルの種別を取得する
        /// </summary>
        public SkillTypeOptions getSkillType()
        {
            // Values other than 1 to 3 become unnamed enum values, and IsAttackSkill treats them
            // as non-attack.
            return ( SkillTypeOptions )this.SkillType;
        }

        /// <summary>
        /// 攻撃可能なスキルか?
        /// </summary>
        public bool IsAttackSkill()
        {
            return this.getSkillType() == SkillTypeOptions.Active;
        }

        /// <summary>
        /// 指定したスキルレベルのスキルの解説を取得
        /// </summary>
        public string GetSkillDetailText( int skillLevel )
        {
            // ParametersByLevel is zero-based, so level 3 reads index 2.
            int level = skillLevel - 1;
            List<object> args = new List<object>();
            // Arguments follow Expression order, so SkillComment's {0}, {1}, ... placeholders map
            // to the expressions in list order.
            this.Expression.ForEach( e => {
                args.Add( e.ParametersByLevel[level].Coefficients[0] );
            } );
            return string.Format( this.SkillComment, args.ToArray() );
        }

        /// <summary>
        /// 組み込み可能なスキルリストを返す
        /// </summary>
        public List<AddSkill> GetAddableSkills ()
        {
            // Never returns null, so callers can iterate without a check.
            return this.AddableSkills ?? new List<AddSkill>();
        }

        /// <summary>
        /// 組み込み可能なスキルリストを返す
        /// </summary>
        public List<AddSkill> GetAddableSkills( CardCharacter baseCard )
        {
			// Each candidate is judged by its own record, looked up by ID, against the same card.
			return this.GetAddableSkills().FindAll( addSkill => GameModel.Current.Master.GetSkillMaster( addSkill.SkillId ).AddableTo( baseCard ) == AddSkillError.None );
        }

        /// <summary>
        /// 他の指定したスキルに組み込めるか？
        /// </summary>
        public AddSkillError AddableTo( CardCharacter baseCard )
        {
            // The first failing check wins, in this order: same skill already present, then a
            // shared exclusion ID, then a second Active skill.
            var exclusions = GameModel.Current.Master.GetSkillExclusionMasters(SkillId);
            if ( baseCard.Skill.Any( s => s.SkillId == SkillId ) )
            {
                return AddSkillError.SkillExist;
            }
            foreach ( var addSkill in exclusions )
            {
                foreach ( var skill in baseCard.Skill )
                {
                    var skillExclusions = GameModel.Current.Master.GetSkillExclusionMasters(skill.SkillId);
                    if ( skillExclusions.Count() > 0 )
                    {
                        var found = skillExclusions.Any( s => s.ExclusionId == addSkill.ExclusionId );
                        if ( found )
                            return AddSkillError.CannotCoexist;
                    }
                }
            }
            // A card may carry only one Active skill; Passive and Always skills are not limited by
            // this check.
            if ( IsAttackSkill() )
            {
                if ( baseCard.Skill.Any( s => s.GetSkillMaster().IsAttackSkill() ) )
                    return AddSkillError.AttackSkillExist;
            }
            return AddSkillError.None;
        }
        public int SkillId { get; set; }
        public string SkillName { get; set; }
        public string SkillComment { get; set; }
        public int SkillType { get; set; }
        public int SkillTarget { get; set; }
        public Element SkillElement { get; set; }
        public List<AddSkill> AddableSkills { get; set; }
        public List<int> Exp { get; set; }
        public List<int> MaterialExp { get; set; }
        public List<int> Mp { get; set; }
        public List<Expression> Expression { get; set; }

        public override string ToString()
        {
            // AddableSkills and Expression become JSON null when unset; Exp, MaterialExp and Mp
            // are written directly as arrays.
            string[] pairs = {
                "\"skill_id\":" + JsonExtensions.ToJson(this.SkillId)
              , "\"skill_name\":" + JsonExtensions.ToJson(this.SkillName)
              , "\"skill_comment\":" + JsonExtensions.ToJson(this.SkillComment)
              , "\"skill_type\":" + JsonExtensions.ToJson(this.SkillType)
              , "\"skill_target\":" + JsonExtensions.ToJson(this.SkillTarget)
              , "\"skill_element\":" + JsonExtensions.ToJson(this.SkillElement)
              , "\"addable_skills\":" + (this.AddableSkills != null ? "["+string.Join(",", this.AddableSkills.Select(i => JsonExtensions.ToJson(i)).ToArray())+"]" : "null")
              , "\"exp\":" + "["+string.Join(",", this.Exp.Select(i => JsonExtensions.ToJson(i)).ToArray())+"]"
              , "\"material_exp\":" + "["+string.Join(",", this.MaterialExp.Select(i => JsonExtensions.ToJson(i)).ToArray())+"]"
              , "\"mp\":" + "["+string.Join(",", this.Mp.Select(i => JsonExtensions.ToJson(i)).ToArray())+"]"
              , "\"expression\":" + (this.Expression != null ? "["+string.Join(",", this.Expression.Select(i => JsonExtensions.ToJson(i)).ToArray())+"]" : "null")
            };
            return "{"+string.Join(",", pairs)+"}";
        }

        public SkillMaster LoadJson( JsonData json )
        {
            return Parse( json );
        }

        public static SkillMaster Parse( string json )
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SkillMaster Parse( JsonData jsonData )
        {
            // The cast null gives the call its target type.
            return JsonExtensions.Create(jsonData, (SkillMaster)null);
        }

        public static List<SkillMaster> ParseList( string json )
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<SkillMaster>)null);
        }

        public enum AddSkillError
        {
            None,
            SkillExist,
            CannotCoexist,
            AttackSkillExist
        };

        public enum SkillTypeOptions
        {
            /// <summary>
            /// Numbering starts at 1, so Passive is 2, Always is 3, and 0 has no name.
            /// </summary>
            Active = 1,
            Passive,
            Always,
        }
    }
}
