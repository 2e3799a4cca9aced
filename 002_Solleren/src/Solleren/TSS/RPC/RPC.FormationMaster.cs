/*
 * Represents one formation by FormationId and its list of FormationPosition entries, each of which
 * holds FormationRatio entries in turn. ToString nests the positions' ToJson output in an array,
 * and the static Parse members read JSON back through the Create extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class FormationMaster : IJsonLoadable<FormationMaster> {
		public FormationMaster() {
		}

		public FormationMaster(Int32 formationId,
		                       List<FormationPosition> formationPositions) {
			this.FormationId = formationId;
			this.FormationPositions = formationPositions;
		}

		public Int32 FormationId { get; set; }
		public List<FormationPosition> FormationPositions { get; set; }

		public override string ToString() {
			// FormationPositions must be non-null, because Select throws ArgumentNullException on
			// a null source; an empty list writes [].
			var args = new string[] {
				"\"formation_id\":" + this.FormationId.ToJson(),
				"\"formation_positions\":[" + string.Join(",", FormationPositions.Select(i => i.ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public FormationMaster LoadJson(JsonData json) {
			return Parse(json);
		}

		public static FormationMaster Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static FormationMaster Parse(JsonData jsonData) {
			return jsonData.Create((FormationMaster) null);
		}

		public static List<FormationMaster> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<FormationMaster>) null);
		}
		#endregion
	}
}
