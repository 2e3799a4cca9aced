/*
 * Links a PositionId to its list of FormationRatio values, sitting between FormationMaster and
 * FormationRatio. It converts to and from JSON with the same ToString and Parse pattern as those
 * types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class FormationPosition : IJsonLoadable<FormationPosition> {
		public FormationPosition() {
		}

		public FormationPosition(Int32 positionId,
		                         List<FormationRatio> positionRatio) {
			this.PositionId = positionId;
			this.PositionRatio = positionRatio;
		}

		public Int32 PositionId { get; set; }
		public List<FormationRatio> PositionRatio { get; set; }

		public override string ToString() {
			// PositionRatio must be set before ToString runs. With entries r1 and r2 the member
			// reads "position_ratio":[r1,r2], where each r is that ratio's ToJson text.
			var args = new string[] {
				"\"position_id\":" + this.PositionId.ToJson(),
				"\"position_ratio\":[" + string.Join(",", PositionRatio.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public FormationPosition LoadJson(JsonData json) {
			return Parse(json);
		}

		public static FormationPosition Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static FormationPosition Parse(JsonData jsonData) {
			return jsonData.Create((FormationPosition) null);
		}

		public static List<FormationPosition> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<FormationPosition>) null);
		}
		#endregion
	}
}
