/*
 * Represents a player's village with its owner, position, type, troop and cost limits, and a list
 * of facilities keyed by panel ID. Facility lookup, replacement and removal all match on PanelId
 * and treat a null panel ID as matching nothing. ValidateCost checks a proposed troop against both
 * the cost limit and the troop count limit. The class converts to and from JSON like the other
 * records.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson.Solleren;

using Solleren.Extensions;
using Solleren.TSS.Models;


namespace Solleren.TSS.RPC
{
    public class Village : IEntityItem, IVillage, IJsonLoadable<Village>
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public Village() { }

        /// <summary>
        /// Villageオブジェクトを生成する
        /// </summary>
        public Village( int villageId, SimpleUser user, string villageName, int villageX, int villageY, int villageType, int villageTroopMax, double cardCostLimit, int population, bool extensionFlg, int stayingPowerCurrent, int stayingPowerMax, List<Facility> facility, string protectDate, int backgroundId, int backgroundLevel )
        {
            VillageId = villageId;
            User = user;
            VillageName = villageName;
            VillageX = villageX;
            VillageY = villageY;
            VillageType = villageType;
            VillageTroopMax = villageTroopMax;
            CardCostLimit = cardCostLimit;
            Population = population;
            ExtensionFlg = extensionFlg;
            StayingPowerCurrent = stayingPowerCurrent;
            StayingPowerMax = stayingPowerMax;
            Facility = facility;
            ProtectDate = protectDate;
            BackgroundId = backgroundId;
            BackgroundLevel = backgroundLevel;
        }

        /// <summary>
        /// 城の種別
        /// </summary>
        private enum Type
        {
            /// <summary>
            /// Castle is 0 and Fort is set to 2, so Territory becomes 3 and no member is 1.
            /// </summary>
            Castle,
            Fort = 2,
            Territory
        }

        /// <summary>
        /// 城かどうか
        /// </summary>
        public bool IsCastle
        {
            // Only a VillageType of 0 counts as a castle; forts and territories do not.
            get { return VillageType == (int)Type.Castle; }
        }

        /// <summary>
        /// 指定したパネルIDの施設データを取得する
        /// </summary>
        public Facility GetFacility( int? panelId )
        {
            // Returns the first facility on the given panel. A null panel ID returns null even
            // when a facility sits on panel 0, because the ?? 0 only feeds the comparison.
            foreach ( Facility f in Facility )
            {
                if ( f.PanelId == (panelId ?? 0) && panelId != null )
                    return f;
            }
            return null;
        }

        /// <summary>
        /// 施設情報を更新する
        /// パネルIDが同じものは、置き換える
        /// </summary>
        public void UpdateFacility( Facility facility )
        {
            // The facility already on the new one's panel is looked up first so it can be swapped
            // out.
            Facility oldTarget = GetFacility( facility.PanelId );

            // Passing the object already in the list changes nothing. Otherwise the old entry is
            // removed and the new one appended, so a replaced facility moves to the end of the
            // list; with no match it is simply appended.
            if ( !ReferenceEquals( oldTarget, facility ) )
            {
                if ( oldTarget != null )
                {
                    Facility.Remove( oldTarget );
                }

                Facility.Add( facility );
            }
        }

        /// <summary>
        /// 指定したパネルIDの施設データを削除する
        /// </summary>
        public void RemoveFacility( int? panelId )
        {
            // Removes every facility on the panel, not only the first; a null panel ID removes
            // none.
            Facility.RemoveAll( x => x.PanelId == (panelId ?? 0) && panelId != null );
        }

        /// <summary>
        /// 合計コストとカード枚数の検査
        /// </summary>
        public bool ValidateCost( double cost, int troopCount )
        {
            double limit = CardCostLimit;
            int total = VillageTroopMax;
            // Both limits are inclusive. With a limit of 10.5 and a troop max of 5, cost 10.5 with
            // 5 cards passes, while 6 cards or cost 10.6 fails.
            return cost <= limit && troopCount <= total;
        }

        public int EntityId
        {
            // EntityId is the village ID itself.
            get { return this.VillageId; }
        }

        public int VillageId { get; set; }
        public SimpleUser User { get; set; }
        public string VillageName { get; set; }
        public int VillageX { get; set; }
        public int VillageY { get; set; }
        public int VillageType { get; set; }
        public int VillageTroopMax { get; set; }
        public double CardCostLimit { get; set; }
        public int Population { get; set; }
        public bool ExtensionFlg { get; set; }
        public int StayingPowerCurrent { get; set; }
        public int StayingPowerMax { get; set; }
        /// <summary>
        /// GetFacility, UpdateFacility and RemoveFacility read and modify this list in place.
        /// </summary>
        public List<Facility> Facility { get; set; }
        public string ProtectDate { get; set; }
        public int BackgroundId { get; set; }
        public int BackgroundLevel { get; set; }

        public override string ToString()
        {
            // User and each facility are written through JsonExtensions.ToJson; only ProtectDate
            // is checked for null first and written as JSON null when unset.
            string[] pairs = {
                "\"village_id\":" + JsonExtensions.ToJson(this.VillageId)
              , "\"user\":" + JsonExtensions.ToJson(this.User)
              , "\"village_name\":" + JsonExtensions.ToJson(this.VillageName)
              , "\"village_x\":" + JsonExtensions.ToJson(this.VillageX)
              , "\"village_y\":" + JsonExtensions.ToJson(this.VillageY)
              , "\"village_type\":" + JsonExtensions.ToJson(this.VillageType)
              , "\"village_troop_max\":" + JsonExtensions.ToJson(this.VillageTroopMax)
              , "\"card_cost_limit\":" + JsonExtensions.ToJson(this.CardCostLimit)
              , "\"population\":" + JsonExtensions.ToJson(this.Population)
              , "\"extension_flg\":" + JsonExtensions.ToJson(this.ExtensionFlg)
              , "\"staying_power_current\":" + JsonExtensions.ToJson(this.StayingPowerCurrent)
              , "\"staying_power_max\":" + JsonExtensions.ToJson(this.StayingPowerMax)
              , "\"facility\":" + "["+string.Join(",", this.Facility.Select(i => JsonExtensions.ToJson(i)).ToArray())+"]"
              , "\"protect_date\":" + (this.ProtectDate != null ? JsonExtensions.ToJson(this.ProtectDate) : "null")
              , "\"background_id\":" + JsonExtensions.ToJson(this.BackgroundId)
              , "\"background_level\":" + JsonExtensions.ToJson(this.BackgroundLevel)
            };
            return "{"+string.Join(",", pairs)+"}";
        }

        public Village LoadJson( JsonData json )
        {
            // Returns a new object from the static Parse and leaves this instance unchanged.
            return Parse( json );
        }

        public static Village Parse( string json )
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static Village Parse( JsonData jsonData )
        {
            // The cast null gives the call its target type.
            return JsonExtensions.Create(jsonData, (Village)null);
        }

        public static List<Village> ParseList( string json )
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<Village>)null);
        }
    }
}
