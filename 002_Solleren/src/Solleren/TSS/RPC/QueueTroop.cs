/*
 * Holds one queued troop operation: a card id, a troop count, the queue dates and an optional
 * reload time, with JSON conversion in the same form as the other queue items. Unlike the other
 * queue types here, it carries no village id.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class QueueTroop : IQueueItem, IJsonLoadable<QueueTroop>
    {
        public QueueTroop()
        {
        }

        public QueueTroop(int queueId, string createDate, string reserveDate, int operationKindId, int cardId, int troopCount, int? reloadTime)
        {
            QueueId = queueId;
            CreateDate = createDate;
            ReserveDate = reserveDate;
            OperationKindId = operationKindId;
            CardId = cardId;
            TroopCount = troopCount;
            ReloadTime = reloadTime;
        }

        public int QueueId { get; set; }
        public string CreateDate { get; set; }
        /// <summary>
        /// Kept as strings; parsing happens in IQueueItemExtensions.
        /// </summary>
        public string ReserveDate { get; set; }
        public int OperationKindId { get; set; }
        public int CardId { get; set; }
        public int TroopCount { get; set; }
        public int? ReloadTime { get; set; }

        /// <summary>
        /// ReloadTime is the only optional field and becomes null when absent.
        /// </summary>
        public override string ToString()
        {
          var jsonElements = new[] {
            "\"queue_id\":" + QueueId.ToJson(),
            "\"create_date\":" + CreateDate.ToJson(),
            "\"reserve_date\":" + ReserveDate.ToJson(),
            "\"operation_kind_id\":" + OperationKindId.ToJson(),
            "\"card_id\":" + CardId.ToJson(),
            "\"troop_count\":" + TroopCount.ToJson(),
            "\"reload_time\":" + (ReloadTime.HasValue ? ReloadTime.ToJson() : "null"),
          };
          return "{" + String.Join(",", jsonElements) + "}";
        }

        /// <summary>
        /// Returns a new parsed object rather than filling this one.
        /// </summary>
        public QueueTroop LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static QueueTroop Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The null default only selects QueueTroop as the result type.
        /// </summary>
        public static QueueTroop Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(QueueTroop));
        }

        public static List<QueueTroop> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<QueueTroop>));
        }
    }
}
