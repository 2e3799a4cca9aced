/*
 * Carries six integer values, paired for oneself and for alliance members plus a limit and a
 * warning value, and moves them between JSON and properties. Parsing runs from text through
 * JsonMapper.ToObject to a JsonData tree and then Create, while ToString writes the six values
 * back as one JSON object. LoadJson routes generic IJsonLoadable callers into the same Parse path.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// ReduceTimeDungeonHuntMaster の Model クラスです。
    /// </summary>
    public class ReduceTimeDungeonHuntMaster : IJsonLoadable<ReduceTimeDungeonHuntMaster>
    {

        public ReduceTimeDungeonHuntMaster()
        {
        }

		/// <summary>
		/// All six parameters are non-nullable ints, so every property holds a value after
		/// construction; the oneself and alliance-member pairs come before the limit and warning
		/// values.
		/// </summary>
		public ReduceTimeDungeonHuntMaster( int reduceTimeForOneself, int reduceTimeForAllianceMember, int reduceUnitForOneself, int reduceUnitForAllianceMember, int reduceLimitTime, int reduceWarningTime )
        {
            ReduceTimeForOneself = reduceTimeForOneself;
            ReduceTimeForAllianceMember = reduceTimeForAllianceMember;
            ReduceUnitForOneself = reduceUnitForOneself;
            ReduceUnitForAllianceMember = reduceUnitForAllianceMember;
            ReduceLimitTime = reduceLimitTime;
            ReduceWarningTime = reduceWarningTime;
        }

		public int ReduceTimeForOneself { get; set; }
        public int ReduceTimeForAllianceMember { get; set; }
        public int ReduceUnitForOneself { get; set; }
        public int ReduceUnitForAllianceMember { get; set; }
        public int ReduceLimitTime { get; set; }
        public int ReduceWarningTime { get; set; }

		public override string ToString()
		{
			// No null checks are needed because every property is an int; the keys are snake_case
			// forms of the property names in declaration order.
			var jsonElements = new []{"\"reduce_time_for_oneself\":" + ReduceTimeForOneself.ToJson(), "\"reduce_time_for_alliance_member\":" + ReduceTimeForAllianceMember.ToJson(), "\"reduce_unit_for_oneself\":" + ReduceUnitForOneself.ToJson(), "\"reduce_unit_for_alliance_member\":" + ReduceUnitForAllianceMember.ToJson(), "\"reduce_limit_time\":" + ReduceLimitTime.ToJson(), "\"reduce_warning_time\":" + ReduceWarningTime.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		public ReduceTimeDungeonHuntMaster LoadJson(JsonData json)
        {
			// Returns the parsed object rather than filling this instance, so callers must keep
			// the result.
			return ReduceTimeDungeonHuntMaster.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から ReduceTimeDungeonHuntMaster のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>ReduceTimeDungeonHuntMaster のオブジェクト</returns>
		public static new ReduceTimeDungeonHuntMaster Parse(string json)
        {
			return ReduceTimeDungeonHuntMaster.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から ReduceTimeDungeonHuntMaster のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>ReduceTimeDungeonHuntMaster のオブジェクト</returns>
		public static ReduceTimeDungeonHuntMaster Parse(JsonData jsonData)
        {
			// The string overload also ends here, so both overloads share whatever mapping Create
			// performs.
			return jsonData.Create<ReduceTimeDungeonHuntMaster>(null);
		}

        /// <summary>
        /// JSON 文字列から List の ReduceTimeDungeonHuntMaster のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の ReduceTimeDungeonHuntMaster のオブジェクト</returns>
        public static new List<ReduceTimeDungeonHuntMaster> ParseList(string json)
        {
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            // Same path as Parse(string) but maps the root to a list, for text that carries
            // several entries.
            return jd.Create<List<ReduceTimeDungeonHuntMaster>>(null);
        }
    }
}
