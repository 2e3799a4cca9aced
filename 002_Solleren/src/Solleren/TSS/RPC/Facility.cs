/*
 * Describes one facility on a village panel: its id, level, building, rebuilding and destroying
 * flags, and an optional past facility id. It serializes to and from JSON like the other RPC
 * models. IsRebuildPreparation is a local flag outside that JSON. IsFortBuildingFacility combines
 * this facility's id with the city facility queue held by GameModel.Current.
 */
using LitJson.Solleren;
using Solleren.TSS.Models;

using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
	public class Facility : IJsonLoadable<Facility>
	{
		/// <summary>
		/// 移動予定状態か
		/// </summary>
		public bool IsRebuildPreparation{ get; set; }

		/// <summary>
		/// 砦の建設予定状態か
		/// </summary>
		public bool IsFortBuildingFacility
		{
			get
			{
				// Because && short-circuits, the global queue is asked only when FacilityId is
				// 201, and the result can change whenever that queue does.
				return FacilityId == 201
					&& GameModel.Current.City.FacilityQueue.CheckBuildingByVillageId(VillageId);
			}
		}
		public Facility()
		{
		}
		public Facility(int villageId, int panelId, int facilityId, int facilityLevel, bool isBuilding, bool isRebuilding, bool isDestroying, int? pastFacilityId)
		{
			this.VillageId = villageId;
			this.PanelId = panelId;
			this.FacilityId = facilityId;
			this.FacilityLevel = facilityLevel;
			this.IsBuilding = isBuilding;
			this.IsRebuilding = isRebuilding;
			this.IsDestroying = isDestroying;
			this.PastFacilityId = pastFacilityId;
		}
		public int VillageId { get; set; }
		public int PanelId { get; set; }
		public int FacilityId { get; set; }
		public int FacilityLevel { get; set; }
		public bool IsBuilding { get; set; }
		public bool IsRebuilding { get; set; }
		public bool IsDestroying { get; set; }
		public int? PastFacilityId { get; set; }
		public override string ToString()
		{
			// PastFacilityId is the only field written as null when missing; the other seven are
			// always plain values.
			string[] fields = new string[] {
"\"village_id\":" + this.VillageId.ToJson(),
"\"panel_id\":" + this.PanelId.ToJson(),
"\"facility_id\":" + this.FacilityId.ToJson(),
"\"facility_level\":" + this.FacilityLevel.ToJson(),
"\"is_building\":" + this.IsBuilding.ToJson(),
"\"is_rebuilding\":" + this.IsRebuilding.ToJson(),
"\"is_destroying\":" + this.IsDestroying.ToJson(),
"\"past_facility_id\":" + (this.PastFacilityId != null ? this.PastFacilityId.ToJson() : "null"),
};
			return "{" + string.Join(",", fields) + "}";
		}
		public Facility LoadJson(JsonData json)
		{
			return Facility.Parse(json);
		}
		public static Facility Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static Facility Parse(JsonData jsonData)
		{
			// The typed null names Facility as the type Create should build.
			return jsonData.Create((Facility)null);
		}
		public static List<Facility> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<Facility>)null);
		}
	}
}
