using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// SkillExclusionMaster の Model クラスです。
    /// </summary>
    public class SkillExclusionMaster : IJsonLoadable<SkillExclusionMaster>
    {

        public SkillExclusionMaster()
        {
        }

		/// <summary>
		/// Each instance pairs one skill id with one exclusion id, so several exclusions need
		/// several entries.
		/// </summary>
		public SkillExclusionMaster( int skillId, int exclusionId )
        {
            SkillId = skillId;
            ExclusionId = exclusionId;
        }

		public int SkillId { get; set; }
        public int ExclusionId { get; set; }

		/// <summary>
		/// Writes a two-key object with skill_id first, then exclusion_id.
		/// </summary>
		public override string ToString()
		{
			var jsonElements = new []{"\"skill_id\":" + SkillId.ToJson(), "\"exclusion_id\":" + ExclusionId.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public SkillExclusionMaster LoadJson(JsonData json)
        {
			return SkillExclusionMaster.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から SkillExclusionMaster のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>SkillExclusionMaster のオブジェクト</returns>
		public static new SkillExclusionMaster Parse(string json)
        {
			return SkillExclusionMaster.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から SkillExclusionMaster のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>SkillExclusionMaster のオブジェクト</returns>
		public static SkillExclusionMaster Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new exclusion entry, passing null as the extra argument.
			return jsonData.Create<SkillExclusionMaster>(null);
		}

        /// <summary>
        /// JSON 文字列から List の SkillExclusionMaster のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の SkillExclusionMaster のオブジェクト</returns>
        public static new List<SkillExclusionMaster> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<SkillExclusionMaster>>(null);
        }
    }
}
