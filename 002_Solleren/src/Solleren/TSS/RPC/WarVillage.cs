/*
 * Holds a slimmer village record than Village, with no owner or facilities, and checks only the
 * card cost in ValidateCost. It converts to and from JSON like the other records.
 */
using System.Collections.Generic;
using System.Linq;

using LitJson.Solleren;

using Solleren.Extensions;
using Solleren.TSS.Models;


namespace Solleren.TSS.RPC
{
    public class WarVillage : IEntityItem, IVillage, IJsonLoadable<WarVillage>
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public WarVillage() { }

        /// <summary>
        /// WarVillageオブジェクトを生成する
        /// </summary>
        public WarVillage( int villageId, string villageName, int villageX, int villageY, int villageType, double cardCostLimit, string protectDate )
        {
            VillageId = villageId;
            VillageName = villageName;
            VillageX = villageX;
            VillageY = villageY;
            VillageType = villageType;
            CardCostLimit = cardCostLimit;
            ProtectDate = protectDate;
        }

        public int EntityId
        {
            // EntityId is the village ID itself.
            get { return this.VillageId; }
        }

        /// <summary>
        /// 合計コストのチェック
        /// </summary>
        public bool ValidateCost( double cost, int troopCount )
        {
            // troopCount is ignored, so any number of cards passes as long as the cost is at most
            // the limit; cost 8.0 against a limit of 8.0 passes.
            double limit = CardCostLimit;
            return cost <= limit;
        }

        /// <summary>
        /// VillageTroopMax
        /// </summary>
        public int VillageTroopMax { get; set; }
        public int VillageId { get; set; }
        public string VillageName { get; set; }
        public int VillageX { get; set; }
        public int VillageY { get; set; }
        public int VillageType { get; set; }
        public double CardCostLimit { get; set; }
        public string ProtectDate { get; set; }

        public override string ToString()
        {
            // VillageTroopMax is left out of the JSON text, and an unset ProtectDate is written as
            // JSON null.
            string[] pairs = {
                "\"village_id\":" + JsonExtensions.ToJson(this.VillageId)
              , "\"village_name\":" + JsonExtensions.ToJson(this.VillageName)
              , "\"village_x\":" + JsonExtensions.ToJson(this.VillageX)
              , "\"village_y\":" + JsonExtensions.ToJson(this.VillageY)
              , "\"village_type\":" + JsonExtensions.ToJson(this.VillageType)
              , "\"card_cost_limit\":" + JsonExtensions.ToJson(this.CardCostLimit)
              , "\"protect_date\":" + (this.ProtectDate != null ? JsonExtensions.ToJson(this.ProtectDate) : "null")
            };
            return "{"+string.Join(",", pairs)+"}";
        }

        public WarVillage LoadJson( JsonData json )
        {
            // Returns a new object from the static Parse and leaves this instance unchanged.
            return Parse( json );
        }

        public static WarVillage Parse( string json )
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static WarVillage Parse( JsonData jsonData )
        {
            // The cast null gives the call its target type.
            return JsonExtensions.Create(jsonData, (WarVillage)null);
        }

        public static List<WarVillage> ParseList( string json )
        {
            // The cast to a list type makes Create build a list of these records.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<WarVillage>)null);
        }
    }
}
