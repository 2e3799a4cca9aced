/*
 * Holds the get_unit_troop_status reply: each unit's sortie status, an optional enemy pressure
 * value, an optional base capture detail and per-rarity bonus entries. Parse goes from text to
 * JsonData to JsonExtensions.Create, and ToString writes the four keys in order, printing null for
 * any that are absent.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_unit_troop_statusのレスポンス情報
    /// </summary>
    public class GetUnitTroopStatusResponse : IJsonLoadable<GetUnitTroopStatusResponse>
    {
        /// <summary>
        /// 部隊の出撃状態情報
        /// </summary>
        public List<UnitTroopStatus> UnitTroopStatus { get; set; }

        /// <summary>
        /// 城の部隊圧力
        /// </summary>
        public int? EnemyCombatPower { get; set; }

        /// <summary>
        /// 拠点の占領状況
        /// </summary>
        public BaseCaptureDetail BaseCaptureDetail { get; set; }

        /// <summary>
        /// カードのレアリティ毎のコラボ貢献度ポイント補正値
        /// </summary>
        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // this. marks the property, which shares its name with the UnitTroopStatus type; a
            // null list prints null, an empty one prints [].
            entries.Add("\"unit_troop_status\":" + (this.UnitTroopStatus != null ? "[" + string.Join(",", this.UnitTroopStatus.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
            // EnemyCombatPower is an int?, so an unset value prints null rather than 0.
            entries.Add("\"enemy_combat_power\":" + (EnemyCombatPower != null ? EnemyCombatPower.ToJson() : "null"));
            // The capture detail renders itself through ToJson when present; otherwise the entry
            // is the literal null.
            entries.Add("\"base_capture_detail\":" + (BaseCaptureDetail != null ? BaseCaptureDetail.ToJson() : "null"));
            // Each bonus entry is joined with commas inside brackets, so three entries give
            // [a,b,c].
            entries.Add("\"card_rarity_collabo_point_bonus_list\":" + (CardRarityCollaboPointBonusList != null ? "[" + string.Join(",", CardRarityCollaboPointBonusList.Select(i => i.ToJson()).ToArray()) + "]" : "null"));

            // Four entries give three separating commas.
            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public GetUnitTroopStatusResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetUnitTroopStatusResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetUnitTroopStatusResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetUnitTroopStatusResponse)null);
        }
    }
}
