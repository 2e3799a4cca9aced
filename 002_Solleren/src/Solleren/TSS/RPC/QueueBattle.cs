/*
 * Holds one queued battle entry: ids for the village, the unit and an optional dungeon, source and
 * target coordinates, the queue dates, and the raw operation-kind and dispatch-state ids.
 * OperationKind and QueueDispatchState turn those raw ids into enums. IsCancelable and
 * CanReturnNow combine the two enums to decide whether the entry may be cancelled or returned now.
 * ToString and the Parse helpers convert it to and from JSON like the other queue items.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class QueueBattle : IQueueItem, IJsonLoadable<QueueBattle>
    {
        public QueueBattle()
        {
        }

        public QueueBattle(int queueId, string createDate, string reserveDate, int operationKindId, int villageId, int fromX, int fromY, int targetX, int targetY, int unitId, int? reloadTime, int dispatchState, int? dungeonId, string dungeonName, string dispatchAnimationAssetBundleName)
        {
            QueueId = queueId;
            CreateDate = createDate;
            ReserveDate = reserveDate;
            OperationKindId = operationKindId;
            VillageId = villageId;
            FromX = fromX;
            FromY = fromY;
            TargetX = targetX;
            TargetY = targetY;
            UnitId = unitId;
            ReloadTime = reloadTime;
            DispatchState = dispatchState;
            DungeonId = dungeonId;
            DungeonName = dungeonName;
            DispatchAnimationAssetBundleName = dispatchAnimationAssetBundleName;
        }

        /// <summary>
        /// These are plain casts. An id with no matching enum member gives an unnamed enum value
        /// instead of an error, and such values make both IsCancelable and CanReturnNow return
        /// false.
        /// </summary>
        public QueueOperationKind          OperationKind      { get { return (QueueOperationKind)OperationKindId; } }
        public QueueDispatchState          QueueDispatchState { get { return (QueueDispatchState)DispatchState; } }

        /// <summary>
        /// With state None only a Dungeon operation can be cancelled, and with state Mine only the
        /// four reinforcement and attack kinds can; every other state returns false.
        /// </summary>
        public bool IsCancelable()
        {
            switch (QueueDispatchState)
            {
                case QueueDispatchState.None:
                    return OperationKind == QueueOperationKind.Dungeon;
                case QueueDispatchState.Mine:
                    switch (OperationKind)
                    {
                        case QueueOperationKind.ReInforcement:
                        case QueueOperationKind.Attack:
                        case QueueOperationKind.WarReInforcement:
                        case QueueOperationKind.WarAttack:
                            return true;
                    }
                    // Other kinds under Mine end up at the false below.
                    break;
            }

            return false;
        }

        /// <summary>
        /// True only for UnitReturn or WarUnitReturn in state Mine; for example, a WarUnitReturn in
        /// state None gives false.
        /// </summary>
        public bool CanReturnNow()
        {
            return QueueDispatchState == QueueDispatchState.Mine
                && (OperationKind == QueueOperationKind.UnitReturn || OperationKind == QueueOperationKind.WarUnitReturn);
        }

        public int QueueId { get; set; }
        public string CreateDate { get; set; }
        /// <summary>
        /// ReserveDate is the time that IQueueItemExtensions counts down to; both dates stay
        /// strings until they are parsed there.
        /// </summary>
        public string ReserveDate { get; set; }
        public int OperationKindId { get; set; }
        public int VillageId { get; set; }
        public int FromX { get; set; }
        public int FromY { get; set; }
        public int TargetX { get; set; }
        public int TargetY { get; set; }
        public int UnitId { get; set; }
        public int? ReloadTime { get; set; }
        public int DispatchState { get; set; }
        public int? DungeonId { get; set; }
        public string DungeonName { get; set; }
        public string DispatchAnimationAssetBundleName { get; set; }

        /// <summary>
        /// Optional numbers and strings are written as null when absent; CreateDate and ReserveDate
        /// are passed to ToJson as they are.
        /// </summary>
        public override string ToString()
        {
          var jsonElements = new[] {
            "\"queue_id\":" + QueueId.ToJson(),
            "\"create_date\":" + CreateDate.ToJson(),
            "\"reserve_date\":" + ReserveDate.ToJson(),
            "\"operation_kind_id\":" + OperationKindId.ToJson(),
            "\"village_id\":" + VillageId.ToJson(),
            "\"from_x\":" + FromX.ToJson(),
            "\"from_y\":" + FromY.ToJson(),
            "\"target_x\":" + TargetX.ToJson(),
            "\"target_y\":" + TargetY.ToJson(),
            "\"unit_id\":" + UnitId.ToJson(),
            "\"reload_time\":" + (ReloadTime.HasValue ? ReloadTime.ToJson() : "null"),
            "\"dispatch_state\":" + DispatchState.ToJson(),
            "\"dungeon_id\":" + (DungeonId.HasValue ? DungeonId.ToJson() : "null"),
            "\"dungeon_name\":" + (DungeonName != null ? DungeonName.ToJson() : "null"),
            "\"dispatch_animation_asset_bundle_name\":" + (DispatchAnimationAssetBundleName != null ? DispatchAnimationAssetBundleName.ToJson() : "null"),
          };
          return "{" + String.Join(",", jsonElements) + "}";
        }

        /// <summary>
        /// Returns a new parsed object; this instance is left unchanged.
        /// </summary>
        public QueueBattle LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static QueueBattle Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The null default only selects QueueBattle as the result type.
        /// </summary>
        public static QueueBattle Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(QueueBattle));
        }

        public static List<QueueBattle> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<QueueBattle>));
        }
    }
}
