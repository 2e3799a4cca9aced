/*
 * Holds one queued territory operation on a map tile, with a user id, the queue dates and an
 * optional fame value. IsOwn checks the entry's village against the village list in
 * GameModel.Current.WorldMap, so that data must be loaded first. The other members hold the fields
 * and convert to and from JSON like the other queue items.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class QueueTerritory : IQueueItem, IJsonLoadable<QueueTerritory>
    {
        public QueueTerritory()
        {
        }

        public QueueTerritory(int queueId, int userId, string createDate, string reserveDate, int operationKindId, int villageId, int mapTileX, int mapTileY, int? returnFame, int? reloadTime)
        {
            QueueId = queueId;
            UserId = userId;
            CreateDate = createDate;
            ReserveDate = reserveDate;
            OperationKindId = operationKindId;
            VillageId = villageId;
            MapTileX = mapTileX;
            MapTileY = mapTileY;
            ReturnFame = returnFame;
            ReloadTime = reloadTime;
        }

        /// <summary>
        /// A linear scan comparing VillageId with each listed village: it returns true at the first
        /// match and false when none matches. UserId is not consulted.
        /// </summary>
        public bool IsOwn()
        {
            foreach (var village in GameModel.Current.WorldMap.Village.Villages)
            {
                if (this.VillageId == village.VillageId)
                {
                    return true;
                }
            }

            return false;
        }

        public int QueueId { get; set; }
        public int UserId { get; set; }
        public string CreateDate { get; set; }
        /// <summary>
        /// Date strings that IQueueItemExtensions parses on demand.
        /// </summary>
        public string ReserveDate { get; set; }
        public int OperationKindId { get; set; }
        public int VillageId { get; set; }
        public int MapTileX { get; set; }
        public int MapTileY { get; set; }
        public int? ReturnFame { get; set; }
        public int? ReloadTime { get; set; }

        /// <summary>
        /// ReturnFame and ReloadTime are written as null when absent.
        /// </summary>
        public override string ToString()
        {
          var jsonElements = new[] {
            "\"queue_id\":" + QueueId.ToJson(),
            "\"user_id\":" + UserId.ToJson(),
            "\"create_date\":" + CreateDate.ToJson(),
            "\"reserve_date\":" + ReserveDate.ToJson(),
            "\"operation_kind_id\":" + OperationKindId.ToJson(),
            "\"village_id\":" + VillageId.ToJson(),
            "\"map_tile_x\":" + MapTileX.ToJson(),
            "\"map_tile_y\":" + MapTileY.ToJson(),
            "\"return_fame\":" + (ReturnFame.HasValue ? ReturnFame.ToJson() : "null"),
            "\"reload_time\":" + (ReloadTime.HasValue ? ReloadTime.ToJson() : "null"),
          };
          return "{" + String.Join(",", jsonElements) + "}";
        }

        /// <summary>
        /// Returns a new parsed object; this instance is not modified.
        /// </summary>
        public QueueTerritory LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static QueueTerritory Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The null default only selects QueueTerritory as the result type.
        /// </summary>
        public static QueueTerritory Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(QueueTerritory));
        }

        public static List<QueueTerritory> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<QueueTerritory>));
        }
    }
}
