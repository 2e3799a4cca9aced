/*
 * Holds one queued facility operation for a village panel, with its dates and operation kind id,
 * and flags whether the operation is one of the build-related kinds. JSON conversion follows the
 * same pattern as the other queue items.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class QueueFacility : IQueueItem, IJsonLoadable<QueueFacility>
    {
        public QueueFacility()
        {
        }

        public QueueFacility(int queueId, string createDate, string reserveDate, int operationKindId, int villageId, int panelId, int? reloadTime)
        {
            QueueId = queueId;
            CreateDate = createDate;
            ReserveDate = reserveDate;
            OperationKindId = operationKindId;
            VillageId = villageId;
            PanelId = panelId;
            ReloadTime = reloadTime;
        }

        /// <summary>
        /// True for exactly three hard-coded operation kind ids, the ones labelled inline; any
        /// other id, including unknown ones, gives false.
        /// </summary>
        public bool IsBuildItem
        {
            get
            {
                return OperationKindId == 201   // 建設
                    || OperationKindId == 202   // 増築
                    || OperationKindId == 207;  // 解体
            }
        }

        public int QueueId { get; set; }
        public string CreateDate { get; set; }
        /// <summary>
        /// Kept as strings; IQueueItemExtensions parses them when a DateTime is needed.
        /// </summary>
        public string ReserveDate { get; set; }
        public int OperationKindId { get; set; }
        public int VillageId { get; set; }
        public int PanelId { get; set; }
        public int? ReloadTime { get; set; }

        /// <summary>
        /// ReloadTime is the only optional field and is written as null when absent.
        /// </summary>
        public override string ToString()
        {
          var jsonElements = new[] {
            "\"queue_id\":" + QueueId.ToJson(),
            "\"create_date\":" + CreateDate.ToJson(),
            "\"reserve_date\":" + ReserveDate.ToJson(),
            "\"operation_kind_id\":" + OperationKindId.ToJson(),
            "\"village_id\":" + VillageId.ToJson(),
            "\"panel_id\":" + PanelId.ToJson(),
            "\"reload_time\":" + (ReloadTime.HasValue ? ReloadTime.ToJson() : "null"),
          };
          return "{" + String.Join(",", jsonElements) + "}";
        }

        /// <summary>
        /// Returns a new parsed object rather than updating this one.
        /// </summary>
        public QueueFacility LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static QueueFacility Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The null default only selects QueueFacility as the result type.
        /// </summary>
        public static QueueFacility Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(QueueFacility));
        }

        public static List<QueueFacility> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<QueueFacility>));
        }
    }
}
