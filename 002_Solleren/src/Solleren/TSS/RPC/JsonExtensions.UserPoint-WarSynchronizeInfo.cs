/*
 * Extension methods that convert the RPC model types to and from LitJson.Solleren JsonData.
 * Outbound, ToJson returns an item's ToString() text, or the literal "null" for a null item.
 * ToJsonData parses that same text into a JsonData tree, and each IEnumerable overload passes the
 * per-item ToJsonData as a selector to a ToJsonData overload that takes one. Inbound, every Create
 * overload takes a typed dummy argument that is never read; its only job is to pick the overload,
 * so callers write data.Create((Village)null). A single-object Create copies known snake_case keys
 * into a new instance, a list Create runs each array element through it, and parents such as
 * WarMapTile and WarRanking reuse the Create overloads here for their child objects.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	/// <summary>
	/// Json拡張メソッド
	/// </summary>
    public static partial class JsonExtensions
    {
		#region UserPoint

		/// <summary>UserPointをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this UserPoint item) {
			// Builds the JsonData by serialising and then parsing: item.ToString() must already
			// yield JSON text, and JsonMapper.ToObject turns it into a tree. There is no null
			// check, so a null item throws a NullReferenceException at the ToString() call.
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>UserPointのリストをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<UserPoint> list) {
			// The lambda is the single-item ToJsonData above. Each element of the list is
			// converted with it by the selector-taking overload.
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからUserPointを生成する</summary>
		public static UserPoint Create(this JsonData jsonData, UserPoint dummy) {
			// A null node, or one that is an array, string, number or bool, yields null instead of
			// throwing. Nested calls such as user.Create((SimpleUser)null) therefore turn an odd
			// value into a null child.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			// Only keys that are present are copied. A key the server leaves out keeps whatever
			// value the UserPoint constructor gives that property.
			var info = new UserPoint();
			
			// TryGetValue looks up the exact key text, and the (int) cast uses JsonData's explicit
			// conversion. The sp, purchase_cp, free_cp, kp and goddess_medal keys below all follow
			// this pattern.
			if (jsonData.TryGetValue("sp", out JsonData sp)) {
				info.Sp = (int)sp;
			}
			
			if (jsonData.TryGetValue("purchase_cp", out JsonData purchaseCp)) {
				info.PurchaseCp = (int)purchaseCp;
			}
			
			if (jsonData.TryGetValue("free_cp", out JsonData freeCp)) {
				info.FreeCp = (int)freeCp;
			}
			
			if (jsonData.TryGetValue("kp", out JsonData kp)) {
				info.Kp = (int)kp;
			}
			
			// collabo_point is read as int?, and its else branch writes null. An absent key
			// therefore always reads as "no value", whatever the constructor default is.
			if (jsonData.TryGetValue("collabo_point", out JsonData collaboPoint)) {
				info.CollaboPoint = (int?)collaboPoint;
			} else {
				info.CollaboPoint = null;
			}
			
			if (jsonData.TryGetValue("goddess_medal", out JsonData goddessMedal)) {
				info.GoddessMedal = (int)goddessMedal;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからUserPointのリストを生成する</summary>
        public static List<UserPoint> Create(this JsonData jsonData, List<UserPoint> dummy) {
            // A null or non-array node gives a null list, while an empty JSON array gives an empty
            // list. Callers can use this to tell a missing list from an empty one.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<UserPoint>();
            
            // Array order is kept, and the result has exactly jsonData.Count entries. An element
            // that is not an object becomes a null entry, because the single-object Create returns
            // null for it.
            for (int i = 0; i < jsonData.Count; ++i) {
                // The (UserPoint)null cast is what selects the single-object overload. A bare null
                // argument would match every Create overload in this class, and the call would not
                // compile.
                result.Add(jsonData[i].Create((UserPoint)null));
            }
            
            return result;
        }
		#endregion
		#region Village

		/// <summary>VillageをJson文字列に変換する</summary>
		public static string ToJson(this Village item) {
			// A null Village becomes the four-character JSON literal null. Otherwise ToString() is
			// returned as is, so it must produce valid JSON for callers that embed the result.
			return item != null ? item.ToString() : "null";
		}

		/// <summary>VillageをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this Village item) {
			// As with UserPoint, this parses ToString() output and needs a non-null item.
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>Villageのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static LitJson.Solleren.JsonData ToJsonData(this IEnumerable<Village> list) {
			// Converts each Village with the single-item ToJsonData through the selector-taking
			// overload.
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからVillageを生成する</summary>
		public static Village Create(this JsonData jsonData, Village dummy) {
			// Rejects null and non-object nodes with null. The list Create below relies on this
			// for stray array elements.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new Village();
			
			// Each Village key is copied only when present. Properties with no matching key keep
			// their constructor values.
			if (jsonData.TryGetValue("village_id", out JsonData villageId)) {
				info.VillageId = (int)villageId;
			}
			
			if (jsonData.TryGetValue("user", out JsonData user)) {
				// The nested user object goes through the SimpleUser Create overload. If "user"
				// holds something that is not an object, that overload's guard yields a null User.
				info.User = user.Create((SimpleUser)null);
			}
			
			if (jsonData.TryGetValue("village_name", out JsonData villageName)) {
				info.VillageName = (string)villageName;
			}
			
			if (jsonData.TryGetValue("village_x", out JsonData villageX)) {
				info.VillageX = (int)villageX;
			}
			
			if (jsonData.TryGetValue("village_y", out JsonData villageY)) {
				info.VillageY = (int)villageY;
			}
			
			if (jsonData.TryGetValue("village_type", out JsonData villageType)) {
				info.VillageType = (int)villageType;
			}
			
			if (jsonData.TryGetValue("village_troop_max", out JsonData villageTroopMax)) {
				info.VillageTroopMax = (int)villageTroopMax;
			}
			
			// card_cost_limit may arrive as either a JSON double or an integer, so the node type
			// decides which conversion runs. For example, 12.5 has IsDouble set and is read as
			// 12.5, while 12 takes the int branch and is stored as 12.
			if (jsonData.TryGetValue("card_cost_limit", out JsonData cardCostLimit)) {
				if (cardCostLimit != null && cardCostLimit.IsDouble) {
					info.CardCostLimit = (double)cardCostLimit;
				} else {
					// The int branch also catches every node that is not a double. The int result
					// is assigned to the same CardCostLimit property as the double branch.
					info.CardCostLimit = (int)cardCostLimit;
				}
			}
			
			if (jsonData.TryGetValue("population", out JsonData population)) {
				info.Population = (int)population;
			}
			
			if (jsonData.TryGetValue("extension_flg", out JsonData extensionFlg)) {
				info.ExtensionFlg = (bool)extensionFlg;
			}
			
			if (jsonData.TryGetValue("staying_power_current", out JsonData stayingPowerCurrent)) {
				info.StayingPowerCurrent = (int)stayingPowerCurrent;
			}

			if (jsonData.TryGetValue("staying_power_max", out JsonData stayingPowerMax)) {
				info.StayingPowerMax = (int)stayingPowerMax;
			}

			if (jsonData.TryGetValue("facility", out JsonData facility)) {
				// facility is an array handed to the List<Facility> Create overload. A non-array
				// value there gives a null Facility list, not an empty one.
				info.Facility = facility.Create((List<Facility>)null);
			}

			// protect_date is kept as the raw string from the JSON with no date parsing. A missing
			// key explicitly sets null.
			if (jsonData.TryGetValue("protect_date", out JsonData protectDate)) {
				info.ProtectDate = (string)protectDate;
			} else {
				info.ProtectDate = null;
			}
			
			if (jsonData.TryGetValue("background_id", out JsonData backgroundId)) {
				info.BackgroundId = (int)backgroundId;
			}
			
			if (jsonData.TryGetValue("background_level", out JsonData backgroundLevel)) {
				info.BackgroundLevel = (int)backgroundLevel;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからVillageのリストを生成する</summary>
        public static List<Village> Create(this JsonData jsonData, List<Village> dummy) {
            // Null or non-array input gives null. An empty array gives an empty list.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<Village>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // Each element goes through the single-object Village Create, so any entry that is
                // not an object becomes null at the same index.
                result.Add(jsonData[i].Create((Village)null));
            }
            
            return result;
        }
		#endregion
		#region VoiceMaster

		/// <summary>VoiceMasterをJson文字列に変換する</summary>
		public static string ToJson(this VoiceMaster item) {
			// Same null handling as the other ToJson methods: the literal "null" for a null item,
			// otherwise the item's ToString() text.
			return item != null ? item.ToString() : "null";
		}

		/// <summary>VoiceMasterをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this VoiceMaster item) {
			// Requires a non-null item because ToString() is called on it directly.
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>VoiceMasterのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<VoiceMaster> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからVoiceMasterを生成する</summary>
		public static VoiceMaster Create(this JsonData jsonData, VoiceMaster dummy) {
			// Guards against null and non-object nodes before any key is read.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new VoiceMaster();
			
			// card_number, category_id and voice_id are plain int fields. Each is set only when
			// its key exists.
			if (jsonData.TryGetValue("card_number", out JsonData cardNumber)) {
				info.CardNumber = (int)cardNumber;
			}
			
			if (jsonData.TryGetValue("category_id", out JsonData categoryId)) {
				info.CategoryId = (int)categoryId;
			}
			
			if (jsonData.TryGetValue("voice_id", out JsonData voiceId)) {
				info.VoiceId = (int)voiceId;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからVoiceMasterのリストを生成する</summary>
        public static List<VoiceMaster> Create(this JsonData jsonData, List<VoiceMaster> dummy) {
            // Array-only guard, which returns null for anything else.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<VoiceMaster>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // The cast to VoiceMaster picks the single-object overload for every element.
                result.Add(jsonData[i].Create((VoiceMaster)null));
            }
            
            return result;
        }
		#endregion
		#region WarChatMessage

		/// <summary>WarChatMessageをJson文字列に変換する</summary>
		public static string ToJson(this WarChatMessage item) {
			// The literal "null" keeps the output valid JSON when the message is absent.
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarChatMessageをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarChatMessage item) {
			// Parses the item's own ToString() output into a tree. There is no null check, unlike
			// ToJson.
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarChatMessageのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarChatMessage> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarChatMessageを生成する</summary>
		public static WarChatMessage Create(this JsonData jsonData, WarChatMessage dummy) {
			// A non-object node yields null, so a malformed chat entry does not throw here.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarChatMessage();
			
			// time is copied as a string exactly as sent, with no parsing into a date or number.
			if (jsonData.TryGetValue("time", out JsonData time)) {
				info.Time = (string)time;
			}
			
			if (jsonData.TryGetValue("name", out JsonData name)) {
				info.Name = (string)name;
			}
			
			if (jsonData.TryGetValue("text", out JsonData text)) {
				info.Text = (string)text;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarChatMessageのリストを生成する</summary>
        public static List<WarChatMessage> Create(this JsonData jsonData, List<WarChatMessage> dummy) {
            // A null or non-array node yields null rather than an empty list.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarChatMessage>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // Chat entries keep their array order. Non-object entries become nulls.
                result.Add(jsonData[i].Create((WarChatMessage)null));
            }
            
            return result;
        }
		#endregion
		#region WarControlRatio

		/// <summary>WarControlRatioをJson文字列に変換する</summary>
		public static string ToJson(this WarControlRatio item) {
			// Same null-to-"null" rule as the other ToJson methods in this class.
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarControlRatioをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarControlRatio item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarControlRatioのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarControlRatio> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarControlRatioを生成する</summary>
		public static WarControlRatio Create(this JsonData jsonData, WarControlRatio dummy) {
			// Returns null for null or non-object input.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarControlRatio();
			
			// alliance_id, alliance_name and percentage are copied when present. percentage goes
			// through the int conversion.
			if (jsonData.TryGetValue("alliance_id", out JsonData allianceId)) {
				info.AllianceId = (int)allianceId;
			}
			
			if (jsonData.TryGetValue("alliance_name", out JsonData allianceName)) {
				info.AllianceName = (string)allianceName;
			}
			
			if (jsonData.TryGetValue("percentage", out JsonData percentage)) {
				info.Percentage = (int)percentage;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarControlRatioのリストを生成する</summary>
        public static List<WarControlRatio> Create(this JsonData jsonData, List<WarControlRatio> dummy) {
            // Only arrays are accepted; anything else gives null.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarControlRatio>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // One WarControlRatio per array element, in the same order.
                result.Add(jsonData[i].Create((WarControlRatio)null));
            }
            
            return result;
        }
		#endregion
		#region WarInfo

		/// <summary>WarInfoをJson文字列に変換する</summary>
		public static string ToJson(this WarInfo item) {
			// A null WarInfo serialises as the literal "null".
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarInfoをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarInfo item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarInfoのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarInfo> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarInfoを生成する</summary>
		public static WarInfo Create(this JsonData jsonData, WarInfo dummy) {
			// Guard shared by every single-object Create: null or non-object gives null.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarInfo();
			
			// The four integer settings below are copied only when their keys exist.
			if (jsonData.TryGetValue("max_set_card_num", out JsonData maxSetCardNum)) {
				info.MaxSetCardNum = (int)maxSetCardNum;
			}
			
			if (jsonData.TryGetValue("max_village_num", out JsonData maxVillageNum)) {
				info.MaxVillageNum = (int)maxVillageNum;
			}
			
			if (jsonData.TryGetValue("chat_polling_interval", out JsonData chatPollingInterval)) {
				info.ChatPollingInterval = (int)chatPollingInterval;
			}
			
			if (jsonData.TryGetValue("dispatch_cancellation_limit_time", out JsonData dispatchCancellationLimitTime)) {
				info.DispatchCancellationLimitTime = (int)dispatchCancellationLimitTime;
			}
			
			// war_tile_version is a nullable string, and a missing key writes null explicitly
			// instead of keeping the constructor value.
			if (jsonData.TryGetValue("war_tile_version", out JsonData warTileVersion)) {
				info.WarTileVersion = (string)warTileVersion;
			} else {
				info.WarTileVersion = null;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarInfoのリストを生成する</summary>
        public static List<WarInfo> Create(this JsonData jsonData, List<WarInfo> dummy) {
            // A null or non-array node gives a null list.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarInfo>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                result.Add(jsonData[i].Create((WarInfo)null));
            }
            
            return result;
        }
		#endregion
		#region WarMapTile

		/// <summary>WarMapTileをJson文字列に変換する</summary>
		public static string ToJson(this WarMapTile item) {
			// A null tile serialises as the literal "null".
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarMapTileをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarMapTile item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarMapTileのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarMapTile> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarMapTileを生成する</summary>
		public static WarMapTile Create(this JsonData jsonData, WarMapTile dummy) {
			// Non-object tiles are rejected with null. In the list Create this yields null
			// entries.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			// map_tile_x, map_tile_y and panel_pattern_id keep constructor values when absent. The
			// four nullable fields and Village are set to null instead.
			var info = new WarMapTile();
			
			if (jsonData.TryGetValue("map_tile_x", out JsonData mapTileX)) {
				info.MapTileX = (int)mapTileX;
			}
			
			if (jsonData.TryGetValue("map_tile_y", out JsonData mapTileY)) {
				info.MapTileY = (int)mapTileY;
			}
			
			if (jsonData.TryGetValue("dynamic_map_tile_sprite_type", out JsonData dynamicMapTileSpriteType)) {
				// dynamic_map_tile_sprite_type, relation_type and tile_point are read as int?.
				// Each has an else branch, so absence always means null.
				info.DynamicMapTileSpriteType = (int?)dynamicMapTileSpriteType;
			} else {
				info.DynamicMapTileSpriteType = null;
			}
			
			if (jsonData.TryGetValue("relation_type", out JsonData relationType)) {
				info.RelationType = (int?)relationType;
			} else {
				info.RelationType = null;
			}
			
			if (jsonData.TryGetValue("panel_pattern_id", out JsonData panelPatternId)) {
				info.PanelPatternId = (int)panelPatternId;
			}
			
			// protect_end_date stays a raw string, or null when the key is missing.
			if (jsonData.TryGetValue("protect_end_date", out JsonData protectEndDate)) {
				info.ProtectEndDate = (string)protectEndDate;
			} else {
				info.ProtectEndDate = null;
			}
			
			if (jsonData.TryGetValue("tile_point", out JsonData tilePoint)) {
				info.TilePoint = (int?)tilePoint;
			} else {
				info.TilePoint = null;
			}
			
			// The tile's village uses the WarSimpleVillage Create defined further down in this
			// class. An absent key and a non-object value both leave Village null.
			if (jsonData.TryGetValue("village", out JsonData village)) {
				info.Village = village.Create((WarSimpleVillage)null);
			} else {
				info.Village = null;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarMapTileのリストを生成する</summary>
        public static List<WarMapTile> Create(this JsonData jsonData, List<WarMapTile> dummy) {
            // Array guard: null or non-array input gives null.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarMapTile>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // Tiles are added in array order. The list length equals the array length, with
                // nulls for non-object elements.
                result.Add(jsonData[i].Create((WarMapTile)null));
            }
            
            return result;
        }
		#endregion
		#region WarMatch

		/// <summary>WarMatchをJson文字列に変換する</summary>
		public static string ToJson(this WarMatch item) {
			// A null match becomes the literal "null"; otherwise the ToString() JSON is returned.
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarMatchをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarMatch item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarMatchのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarMatch> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarMatchを生成する</summary>
		public static WarMatch Create(this JsonData jsonData, WarMatch dummy) {
			// Returns null for null or non-object input.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarMatch();
			
			// matching_time and start_time are kept as strings, and is_entry goes through
			// JsonData's explicit bool conversion.
			if (jsonData.TryGetValue("matching_time", out JsonData matchingTime)) {
				info.MatchingTime = (string)matchingTime;
			}
			
			if (jsonData.TryGetValue("start_time", out JsonData startTime)) {
				info.StartTime = (string)startTime;
			}
			
			if (jsonData.TryGetValue("schedule_id", out JsonData scheduleId)) {
				info.ScheduleId = (int)scheduleId;
			}
			
			if (jsonData.TryGetValue("is_entry", out JsonData isEntry)) {
				info.IsEntry = (bool)isEntry;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarMatchのリストを生成する</summary>
        public static List<WarMatch> Create(this JsonData jsonData, List<WarMatch> dummy) {
            // Only arrays produce a list.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarMatch>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // Each element becomes a WarMatch, or null if it is not an object.
                result.Add(jsonData[i].Create((WarMatch)null));
            }
            
            return result;
        }
		#endregion
		#region WarRanking

		/// <summary>WarRankingをJson文字列に変換する</summary>
		public static string ToJson(this WarRanking item) {
			// The literal "null" for a null ranking; otherwise ToString() is returned unchanged.
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarRankingをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarRanking item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarRankingのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarRanking> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarRankingを生成する</summary>
		public static WarRanking Create(this JsonData jsonData, WarRanking dummy) {
			// Null or non-object input gives null.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarRanking();
			
			// top_player and every entry of war_ranking_players both go through the
			// WarRankingPlayer Create in this class. A bad top_player value gives a null
			// TopPlayer.
			if (jsonData.TryGetValue("top_player", out JsonData topPlayer)) {
				info.TopPlayer = topPlayer.Create((WarRankingPlayer)null);
			}
			
			if (jsonData.TryGetValue("war_ranking_players", out JsonData warRankingPlayers)) {
				// The list overload returns null for a non-array value, and it gives null entries
				// for non-object elements.
				info.WarRankingPlayers = warRankingPlayers.Create((List<WarRankingPlayer>)null);
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarRankingのリストを生成する</summary>
        public static List<WarRanking> Create(this JsonData jsonData, List<WarRanking> dummy) {
            // A null or non-array node gives null.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarRanking>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // Rankings are kept in array order.
                result.Add(jsonData[i].Create((WarRanking)null));
            }
            
            return result;
        }
		#endregion
		#region WarRankingPlayer

		/// <summary>WarRankingPlayerをJson文字列に変換する</summary>
		public static string ToJson(this WarRankingPlayer item) {
			// Serialises a null player as the literal "null".
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarRankingPlayerをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarRankingPlayer item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarRankingPlayerのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarRankingPlayer> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarRankingPlayerを生成する</summary>
		public static WarRankingPlayer Create(this JsonData jsonData, WarRankingPlayer dummy) {
			// Returns null for null or non-object input. WarRanking depends on this for both its
			// single player and its list.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarRankingPlayer();
			
			// entry is a nested object read through the RankingEntry Create overload.
			if (jsonData.TryGetValue("entry", out JsonData entry)) {
				info.Entry = entry.Create((RankingEntry)null);
			}
			
			if (jsonData.TryGetValue("alliance_name", out JsonData allianceName)) {
				info.AllianceName = (string)allianceName;
			}
			
			if (jsonData.TryGetValue("user_name", out JsonData userName)) {
				info.UserName = (string)userName;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarRankingPlayerのリストを生成する</summary>
        public static List<WarRankingPlayer> Create(this JsonData jsonData, List<WarRankingPlayer> dummy) {
            // Only arrays are turned into a list.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarRankingPlayer>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // Each element uses the single-object WarRankingPlayer Create.
                result.Add(jsonData[i].Create((WarRankingPlayer)null));
            }
            
            return result;
        }
		#endregion
		#region WarResult

		/// <summary>WarResultをJson文字列に変換する</summary>
		public static string ToJson(this WarResult item) {
			// A null result becomes the literal "null".
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarResultをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarResult item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarResultのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarResult> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarResultを生成する</summary>
		public static WarResult Create(this JsonData jsonData, WarResult dummy) {
			// Guard: null or non-object input yields null.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarResult();
			
			// war_date is copied as a string, and victory_state goes through the int conversion.
			if (jsonData.TryGetValue("war_date", out JsonData warDate)) {
				info.WarDate = (string)warDate;
			}
			
			if (jsonData.TryGetValue("victory_state", out JsonData victoryState)) {
				info.VictoryState = (int)victoryState;
			}
			
			if (jsonData.TryGetValue("personal_attack_score", out JsonData personalAttackScore)) {
				// The attack, defence and tile scores share one PersonalWarScore Create overload.
				// Each child is null if its value is not an object.
				info.PersonalAttackScore = personalAttackScore.Create((PersonalWarScore)null);
			}
			
			if (jsonData.TryGetValue("personal_defence_score", out JsonData personalDefenceScore)) {
				info.PersonalDefenceScore = personalDefenceScore.Create((PersonalWarScore)null);
			}
			
			if (jsonData.TryGetValue("personal_tile_score", out JsonData personalTileScore)) {
				info.PersonalTileScore = personalTileScore.Create((PersonalWarScore)null);
			}
			
			if (jsonData.TryGetValue("total_evaluation", out JsonData totalEvaluation)) {
				info.TotalEvaluation = (string)totalEvaluation;
			}
			
			// TryGetValue matches the key text literally, so "exsist_open_flag" must stay spelled
			// exactly as the JSON sends it or the flag is never read.
			if (jsonData.TryGetValue("exsist_open_flag", out JsonData exsistOpenFlag)) {
				info.ExsistOpenFlag = (bool)exsistOpenFlag;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarResultのリストを生成する</summary>
        public static List<WarResult> Create(this JsonData jsonData, List<WarResult> dummy) {
            // Non-array input gives null, and an empty array gives an empty list.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarResult>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // One WarResult per element, with null for non-object elements.
                result.Add(jsonData[i].Create((WarResult)null));
            }
            
            return result;
        }
		#endregion
		#region WarSettingMaster

		/// <summary>WarSettingMasterをJson文字列に変換する</summary>
		public static string ToJson(this WarSettingMaster item) {
			// Same null-to-"null" rule as the other ToJson methods.
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarSettingMasterをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarSettingMaster item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarSettingMasterのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarSettingMaster> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarSettingMasterを生成する</summary>
		public static WarSettingMaster Create(this JsonData jsonData, WarSettingMaster dummy) {
			// Returns null for null or non-object input.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarSettingMaster();
			
			// The three integer limits below are copied only when present.
			if (jsonData.TryGetValue("train_troop_count_max", out JsonData trainTroopCountMax)) {
				info.TrainTroopCountMax = (int)trainTroopCountMax;
			}
			
			if (jsonData.TryGetValue("map_size", out JsonData mapSize)) {
				info.MapSize = (int)mapSize;
			}
			
			if (jsonData.TryGetValue("alliance_bookmark_count_max", out JsonData allianceBookmarkCountMax)) {
				info.AllianceBookmarkCountMax = (int)allianceBookmarkCountMax;
			}
			
			// tile_point_master is an array read through the List<WarTilePointMaster> Create
			// overload, which gives null when the value is not an array.
			if (jsonData.TryGetValue("tile_point_master", out JsonData tilePointMaster)) {
				info.TilePointMaster = tilePointMaster.Create((List<WarTilePointMaster>)null);
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarSettingMasterのリストを生成する</summary>
        public static List<WarSettingMaster> Create(this JsonData jsonData, List<WarSettingMaster> dummy) {
            // Array-only guard.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarSettingMaster>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // Settings entries keep array order.
                result.Add(jsonData[i].Create((WarSettingMaster)null));
            }
            
            return result;
        }
		#endregion
		#region WarSimpleVillage

		/// <summary>WarSimpleVillageをJson文字列に変換する</summary>
		public static string ToJson(this WarSimpleVillage item) {
			// A null village serialises as the literal "null".
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarSimpleVillageをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarSimpleVillage item) {
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarSimpleVillageのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarSimpleVillage> list) {
			return list.ToJsonData((x) => x.ToJsonData());
		}

		/// <summary>LitJson.Solleren.JsonDataからWarSimpleVillageを生成する</summary>
		public static WarSimpleVillage Create(this JsonData jsonData, WarSimpleVillage dummy) {
			// Rejects null and non-object nodes. WarMapTile's Create relies on this for its nested
			// village.
			if (jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var info = new WarSimpleVillage();
			
			// The plain fields are copied when present. user and alliance are nested objects read
			// through their own Create overloads.
			if (jsonData.TryGetValue("village_id", out JsonData villageId)) {
				info.VillageId = (int)villageId;
			}
			
			if (jsonData.TryGetValue("village_type", out JsonData villageType)) {
				info.VillageType = (int)villageType;
			}
			
			if (jsonData.TryGetValue("village_name", out JsonData villageName)) {
				info.VillageName = (string)villageName;
			}
			
			if (jsonData.TryGetValue("user", out JsonData user)) {
				info.User = user.Create((SimpleUser)null);
			}
			
			if (jsonData.TryGetValue("village_x", out JsonData villageX)) {
				info.VillageX = (int)villageX;
			}
			
			if (jsonData.TryGetValue("village_y", out JsonData villageY)) {
				info.VillageY = (int)villageY;
			}
			
			if (jsonData.TryGetValue("alliance", out JsonData alliance)) {
				info.Alliance = alliance.Create((Alliance)null);
			}
			
			// npc_power and enemy_card_number are int?, set to null when their keys are missing.
			if (jsonData.TryGetValue("npc_power", out JsonData npcPower)) {
				info.NpcPower = (int?)npcPower;
			} else {
				info.NpcPower = null;
			}
			
			if (jsonData.TryGetValue("enemy_card_number", out JsonData enemyCardNumber)) {
				info.EnemyCardNumber = (int?)enemyCardNumber;
			} else {
				info.EnemyCardNumber = null;
			}
			
			// npc_hp_percent may be a JSON double or an integer. For example, 75.5 has IsDouble
			// set and is stored as 75.5, while 80 takes the int? branch and is assigned as 80.
			if (jsonData.TryGetValue("npc_hp_percent", out JsonData npcHpPercent)) {
				if (npcHpPercent != null && npcHpPercent.IsDouble) {
					info.NpcHpPercent = (double?)npcHpPercent;
				} else {
					info.NpcHpPercent = (int?)npcHpPercent;
				}
			} else {
				// A missing npc_hp_percent key explicitly sets null.
				info.NpcHpPercent = null;
			}
			
			return info;
		}

		/// <summary>LitJson.Solleren.JsonDataからWarSimpleVillageのリストを生成する</summary>
        public static List<WarSimpleVillage> Create(this JsonData jsonData, List<WarSimpleVillage> dummy) {
            // A null or non-array node gives a null list.
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }

            var result = new List<WarSimpleVillage>();
            
            for (int i = 0; i < jsonData.Count; ++i) {
                // Each element is converted by the single-object overload above, with nulls for
                // non-object elements.
                result.Add(jsonData[i].Create((WarSimpleVillage)null));
            }
            
            return result;
        }
		#endregion
		#region WarSynchronizeInfo

		/// <summary>WarSynchronizeInfoをJson文字列に変換する</summary>
		public static string ToJson(this WarSynchronizeInfo item) {
			// A null WarSynchronizeInfo becomes the literal "null"; otherwise its ToString() text
			// is returned.
			return item != null ? item.ToString() : "null";
		}

		/// <summary>WarSynchronizeInfoをLitJson.Solleren.JsonDataに変換する</summary>
		public static JsonData ToJsonData(this WarSynchronizeInfo item) {
			// Parses the item's ToString() JSON into a JsonData tree and needs a non-null item.
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>WarSynchronizeInfoのリストを<see cref="LitJson.Solleren.JsonData"/>に変換する</summary>
		public static JsonData ToJsonData(this IEnumerable<WarSynchronizeInfo> list) {
			// Applies the single-item ToJsonData to each element through the selector-taking
			// overload.
			return list.ToJsonData((x) => x.ToJsonData());
		}
		#endregion
    }
}
