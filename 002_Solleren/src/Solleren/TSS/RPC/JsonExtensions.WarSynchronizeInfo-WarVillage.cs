/*
 * Turns parsed JSON trees into war-related model objects, and the models back into JSON. Each type
 * gets a Create overload for a single object and one for an array; the second argument is always a
 * typed null that only picks the overload, as in json.Create((WarVillage)null). Object readers
 * copy a field only when its key is present. For the list and nullable-int members, and for
 * protect_date, a missing key sets null explicitly. The synchronize-info reader nests the village
 * and tactics list readers defined alongside it. The ToJson and ToJsonData helpers rely on each
 * model's ToString producing JSON text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren;
using UnityEngine;
using Solleren.Data;
using Solleren.Expression;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		#region WarSynchronizeInfo
		/// <summary>
		/// Returns null when the node is absent or is not a JSON object, so a caller gets null
		/// rather than an exception for an array or scalar. Scalar keys that are missing, such as
		/// server_time, leave whatever the constructor set.
		/// </summary>
		public static WarSynchronizeInfo Create(this JsonData jsonData, WarSynchronizeInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var item = new WarSynchronizeInfo();
			JsonData value;
			if (jsonData.TryGetValue("server_time", out value))
			{
				item.ServerTime = (string)value;
			}
			if (jsonData.TryGetValue("queue_battle", out value))
			{
				// Each list member goes to the list reader for its element type. With readers such
				// as the WarVillage and WarTactics ones below, a present key whose value is not an
				// array still yields null.
				item.QueueBattle = Create(value, (List<QueueBattle>)null);
			}
            else
            {
                item.QueueBattle = null;
            }
			if (jsonData.TryGetValue("queue_territory", out value))
			{
				item.QueueTerritory = Create(value, (List<QueueTerritory>)null);
			}
            else
            {
                item.QueueTerritory = null;
            }
			if (jsonData.TryGetValue("card", out value))
			{
				item.Card = Create(value, (List<CardCharacter>)null);
			}
            else
            {
                item.Card = null;
            }
			if (jsonData.TryGetValue("unit", out value))
			{
				item.Unit = Create(value, (List<Unit>)null);
			}
            else
            {
                item.Unit = null;
            }
			if (jsonData.TryGetValue("village", out value))
			{
				// Uses the WarVillage list reader in this file, so an array entry that is not an
				// object becomes a null item rather than being dropped.
				item.Village = Create(value, (List<WarVillage>)null);
			}
            else
            {
                item.Village = null;
            }
			if (jsonData.TryGetValue("alliance_bookmark_map", out value))
			{
				item.AllianceBookmarkMap = Create(value, (List<BookmarkMap>)null);
			}
            else
            {
                item.AllianceBookmarkMap = null;
            }
			if (jsonData.TryGetValue("available_tactics", out value))
			{
				item.AvailableTactics = Create(value, (List<WarTactics>)null);
			}
            else
            {
                item.AvailableTactics = null;
            }
			if (jsonData.TryGetValue("effectual_tactics", out value))
			{
                // A present but null node leaves EffectualTactics untouched, so it keeps its
                // earlier value instead of being cleared as a missing key would.
                if (value != null)
                {
                    // Re-serializes the node to JSON text and maps that text to List<int?>; for
                    // example, [3,7] becomes a two-item list.
                    item.EffectualTactics = LitJson.Solleren.JsonMapper.ToObject<List<int?>>(value.ToJson());
                }
			}
            else
            {
                item.EffectualTactics = null;
            }
			if (jsonData.TryGetValue("tactics_point", out value))
			{
				// Integer fields use the explicit int conversion of JsonData, and an absent key
				// leaves the constructor's value.
				item.TacticsPoint = (int)value;
			}
			if (jsonData.TryGetValue("war_report", out value))
			{
				item.WarReport = (int)value;
			}
			if (jsonData.TryGetValue("train_troop_count_max", out value))
			{
				item.TrainTroopCountMax = (int)value;
			}
			return item;
		}
		
		/// <summary>
		/// Returns null for a missing or non-array node and an empty list for []. Each element goes
		/// through the object reader, so [{...}, 5] yields two items with the second null.
		/// </summary>
		public static List<WarSynchronizeInfo> Create(this JsonData jsonData, List<WarSynchronizeInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var list = new List<WarSynchronizeInfo>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(Create(jsonData[i], (WarSynchronizeInfo)null));
			}
			return list;
		}
		#endregion
		#region WarTactics
		/// <summary>
		/// Writes the literal null for a null item; otherwise the JSON text comes from
		/// WarTactics.ToString.
		/// </summary>
		public static string ToJson(this WarTactics item)
		{
			return item != null ? item.ToString() : "null";
		}
		
		/// <summary>
		/// Round-trips through ToString and the JSON parser to get a JsonData tree. Unlike ToJson,
		/// it calls ToString directly, so the item must not be null.
		/// </summary>
		public static JsonData ToJsonData(this WarTactics item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<WarTactics> list)
		{
			// Hands the sequence to the generic list helper, with the single-item converter above
			// applied to each element.
			return ToJsonData<WarTactics>(list, (x) => ToJsonData(x));
		}
		
		/// <summary>
		/// A missing remain_count becomes null, while a missing tactics_id keeps the constructor's
		/// value.
		/// </summary>
		public static WarTactics Create(this JsonData jsonData, WarTactics dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var item = new WarTactics();
			JsonData value;
			if (jsonData.TryGetValue("tactics_id", out value))
			{
				item.TacticsId = (int)value;
			}
			if (jsonData.TryGetValue("remain_count", out value))
			{
				item.RemainCount = (int?)value;
			}
            else
            {
                item.RemainCount = null;
            }
			return item;
		}
		
		public static List<WarTactics> Create(this JsonData jsonData, List<WarTactics> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var list = new List<WarTactics>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(Create(jsonData[i], (WarTactics)null));
			}
			return list;
		}
		#endregion
		#region WarTacticsMaster
		public static string ToJson(this WarTacticsMaster item)
		{
			return item != null ? item.ToString() : "null";
		}
		
		/// <summary>
		/// The item is serialized by its own ToString and then parsed back, so the result is only
		/// as well-formed as that text.
		/// </summary>
		public static JsonData ToJsonData(this WarTacticsMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<WarTacticsMaster> list)
		{
			return ToJsonData<WarTacticsMaster>(list, (x) => ToJsonData(x));
		}
		
		/// <summary>
		/// Only the four nullable ints, limit, level, next_id and time_required, are reset to null
		/// when absent. Name, description and the other ints keep constructor values.
		/// </summary>
		public static WarTacticsMaster Create(this JsonData jsonData, WarTacticsMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var item = new WarTacticsMaster();
			JsonData value;
			if (jsonData.TryGetValue("tactics_id", out value))
			{
				item.TacticsId = (int)value;
			}
			if (jsonData.TryGetValue("tactics_kind", out value))
			{
				item.TacticsKind = (int)value;
			}
			if (jsonData.TryGetValue("type", out value))
			{
				item.Type = (int)value;
			}
			if (jsonData.TryGetValue("name", out value))
			{
				item.Name = (string)value;
			}
			if (jsonData.TryGetValue("description", out value))
			{
				item.Description = (string)value;
			}
			if (jsonData.TryGetValue("cost", out value))
			{
				item.Cost = (int)value;
			}
			if (jsonData.TryGetValue("limit", out value))
			{
				item.Limit = (int?)value;
			}
            else
            {
                item.Limit = null;
            }
			if (jsonData.TryGetValue("level", out value))
			{
				item.Level = (int?)value;
			}
            else
            {
                item.Level = null;
            }
			if (jsonData.TryGetValue("next_id", out value))
			{
				item.NextId = (int?)value;
			}
            else
            {
                item.NextId = null;
            }
			if (jsonData.TryGetValue("time_required", out value))
			{
				item.TimeRequired = (int?)value;
			}
            else
            {
                item.TimeRequired = null;
            }
			return item;
		}
		
		/// <summary>
		/// Same array contract as the other list readers: null for a non-array, [] for an empty
		/// array, and null entries for non-object elements.
		/// </summary>
		public static List<WarTacticsMaster> Create(this JsonData jsonData, List<WarTacticsMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var list = new List<WarTacticsMaster>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(Create(jsonData[i], (WarTacticsMaster)null));
			}
			return list;
		}
		#endregion
		#region WarTilePointMaster
		public static string ToJson(this WarTilePointMaster item)
		{
			return item != null ? item.ToString() : "null";
		}
		
		public static JsonData ToJsonData(this WarTilePointMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<WarTilePointMaster> list)
		{
			return ToJsonData<WarTilePointMaster>(list, (x) => ToJsonData(x));
		}
		
		/// <summary>
		/// Reads just the tile rank and its point value; each missing key leaves the constructor
		/// value.
		/// </summary>
		public static WarTilePointMaster Create(this JsonData jsonData, WarTilePointMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var item = new WarTilePointMaster();
			JsonData value;
			if (jsonData.TryGetValue("tile_rank", out value))
			{
				item.TileRank = (int)value;
			}
			if (jsonData.TryGetValue("tile_point", out value))
			{
				item.TilePoint = (int)value;
			}
			return item;
		}
		
		/// <summary>
		/// Builds one WarTilePointMaster per array element, in array order.
		/// </summary>
		public static List<WarTilePointMaster> Create(this JsonData jsonData, List<WarTilePointMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var list = new List<WarTilePointMaster>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(Create(jsonData[i], (WarTilePointMaster)null));
			}
			return list;
		}
		#endregion
		#region WarVillage
		public static string ToJson(this WarVillage item)
		{
			return item != null ? item.ToString() : "null";
		}
		
		public static JsonData ToJsonData(this WarVillage item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<WarVillage> list)
		{
			return ToJsonData<WarVillage>(list, (x) => ToJsonData(x));
		}
		
		/// <summary>
		/// Non-object input returns null. The village id, name, coordinates, type and cost limit
		/// are copied only when present.
		/// </summary>
		public static WarVillage Create(this JsonData jsonData, WarVillage dummy)
		{
			if (jsonData == null || !jsonData.IsObject)
			{
				return null;
			}
			var item = new WarVillage();
			JsonData value;
			if (jsonData.TryGetValue("village_id", out value))
			{
				item.VillageId = (int)value;
			}
			if (jsonData.TryGetValue("village_name", out value))
			{
				item.VillageName = (string)value;
			}
			if (jsonData.TryGetValue("village_x", out value))
			{
				item.VillageX = (int)value;
			}
			if (jsonData.TryGetValue("village_y", out value))
			{
				item.VillageY = (int)value;
			}
			if (jsonData.TryGetValue("village_type", out value))
			{
				item.VillageType = (int)value;
			}
			// The conversion is chosen by the stored number kind. A double node such as 12.5 is
			// read as a double, and anything else, such as the integer 12, goes through the int
			// conversion before assignment.
			if (jsonData.TryGetValue("card_cost_limit", out value))
			{
				if(value != null && value.IsDouble)
				{
					item.CardCostLimit = (double)value;
				}
				else
				{
					item.CardCostLimit = (int)value;
				}
			}
			// A missing protect_date clears the field to null, unlike village_name, which keeps
			// the constructor value.
			if (jsonData.TryGetValue("protect_date", out value))
			{
				item.ProtectDate = (string)value;
			}
            else
            {
                item.ProtectDate = null;
            }
			return item;
		}
		
		/// <summary>
		/// Also used by the synchronize-info reader for its village key, so changes here affect
		/// both entry points.
		/// </summary>
		public static List<WarVillage> Create(this JsonData jsonData, List<WarVillage> dummy)
		{
			if (jsonData == null || !jsonData.IsArray)
			{
				return null;
			}
			var list = new List<WarVillage>();
			for (int i = 0; i < jsonData.Count; i++)
			{
				list.Add(Create(jsonData[i], (WarVillage)null));
			}
			return list;
		}
		#endregion		
	}
}
