/*
 * Holds a snapshot of war state: a server time string, eight lists (battle and territory queues,
 * cards, units, villages, alliance bookmarks, available tactics and nullable integers) and three
 * int counters. It converts the snapshot to and from JSON. ToString writes twelve keys in
 * declaration order, each list as a bracketed comma-joined array, and the Parse methods rebuild
 * the snapshot from JSON text or from a parsed tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarSynchronizeInfo : IJsonLoadable<WarSynchronizeInfo>
	{
		public WarSynchronizeInfo()
		{
		}
		
		/// <summary>
		/// Takes twelve arguments and keeps the list references as given. The last three are all
		/// ints, so they must follow the parameter order exactly, because a swap still compiles.
		/// </summary>
		public WarSynchronizeInfo(string serverTime, List<QueueBattle> queueBattle, List<QueueTerritory> queueTerritory, List<CardCharacter> card, List<Unit> unit, List<WarVillage> village, List<BookmarkMap> allianceBookmarkMap, List<WarTactics> availableTactics, List<Nullable<int>> effectualTactics, int tacticsPoint, int warReport, int trainTroopCountMax)
		{

			ServerTime = serverTime;

			QueueBattle = queueBattle;

			QueueTerritory = queueTerritory;

			Card = card;

			Unit = unit;

			Village = village;

			AllianceBookmarkMap = allianceBookmarkMap;

			AvailableTactics = availableTactics;

			EffectualTactics = effectualTactics;

			TacticsPoint = tacticsPoint;

			WarReport = warReport;

			TrainTroopCountMax = trainTroopCountMax;
		}

		/// <summary>
		/// Kept as text; nothing here turns it into a clock value.
		/// </summary>
		public string ServerTime { get; set; }
		
		public List<QueueBattle> QueueBattle { get; set; }
		
		public List<QueueTerritory> QueueTerritory { get; set; }
		
		public List<CardCharacter> Card { get; set; }
		
		public List<Unit> Unit { get; set; }
		
		public List<WarVillage> Village { get; set; }
		
		public List<BookmarkMap> AllianceBookmarkMap { get; set; }
		
		public List<WarTactics> AvailableTactics { get; set; }
		
		/// <summary>
		/// The elements are nullable ints, so this list can hold null entries next to integer
		/// values.
		/// </summary>
		public List<Nullable<int>> EffectualTactics { get; set; }
		
		public int TacticsPoint { get; set; }
		
		public int WarReport { get; set; }
		
		/// <summary>
		/// This uses the same JSON key, train_troop_count_max, as WarSettingMaster.
		/// </summary>
		public int TrainTroopCountMax { get; set; }
		
		
		public override string ToString()
		{
			// Every list is null-checked before joining, so an absent list is written as null
			// while an empty one becomes []. For example, Card null and Unit empty give
			// "card":null,"unit":[].
			var props = new []{ 
				"\"server_time\":" + ServerTime.ToJson(),
				"\"queue_battle\":" + (QueueBattle != null ? ("[" + string.Join(",", QueueBattle.Select(i=>i.ToJson()).ToArray()) + "]") : "null"),
				"\"queue_territory\":" + (QueueTerritory != null ? ("[" + string.Join(",", QueueTerritory.Select(i=>i.ToJson()).ToArray()) + "]") : "null"),
				"\"card\":" + (Card != null ? ("[" + string.Join(",", Card.Select(i=>i.ToJson()).ToArray()) + "]") : "null"),
				"\"unit\":" + (Unit != null ? ("[" + string.Join(",", Unit.Select(i=>i.ToJson()).ToArray()) + "]") : "null"),
				"\"village\":" + (Village != null ? ("[" + string.Join(",", Village.Select(i=>i.ToJson()).ToArray()) + "]") : "null"),
				"\"alliance_bookmark_map\":" + (AllianceBookmarkMap != null ? ("[" + string.Join(",", AllianceBookmarkMap.Select(i=>i.ToJson()).ToArray()) + "]") : "null"),
				"\"available_tactics\":" + (AvailableTactics != null ? ("[" + string.Join(",", AvailableTactics.Select(i=>i.ToJson()).ToArray()) + "]") : "null"),
				"\"effectual_tactics\":" + (EffectualTactics != null ? ("[" + string.Join(",", EffectualTactics.Select(i=>i.ToJson()).ToArray()) + "]") : "null"),
				"\"tactics_point\":" + TacticsPoint.ToJson(),
				"\"war_report\":" + WarReport.ToJson(),
				"\"train_troop_count_max\":" + TrainTroopCountMax.ToJson()
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Does not fill this instance; the parsed snapshot is the return value.
		/// </summary>
		public WarSynchronizeInfo LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarSynchronizeInfo Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarSynchronizeInfo Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarSynchronizeInfo)null);
		}

		public static List<WarSynchronizeInfo> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarSynchronizeInfo>)null);
		}
	}
}
