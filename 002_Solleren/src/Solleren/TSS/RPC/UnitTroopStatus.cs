/*
 * Describes one unit's troop state: move time in seconds, total destroy count, dispatch and
 * reinforce flags held as integers, a message and an optional combat evaluation. GetUnitMoveTime
 * turns the seconds into a TimeSpan. Parse, ParseList, LoadJson and ToString convert to and from
 * JSON with snake_case keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LitJson.Solleren;

using Solleren.Extensions;
using Solleren.TSS.Models;


namespace Solleren.TSS.RPC
{
    public class UnitTroopStatus : IJsonLoadable<UnitTroopStatus>
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public UnitTroopStatus() { }

        /// <summary>
        /// UnitTroopStatusオブジェクトを生成する
        /// </summary>
        public UnitTroopStatus( int unitId, int unitMoveTime,  int totalDestroy, int canDispatchFlg, int canReinforceFlg, string troopAllianceMemberMessage, int? combatEvaluation )
        {
            UnitId = unitId;
            UnitMoveTime = unitMoveTime;
            TotalDestroy = totalDestroy;
            CanDispatchFlg = canDispatchFlg;
            CanReinforceFlg = canReinforceFlg;
            TroopAllianceMemberMessage = troopAllianceMemberMessage;
            CombatEvaluation = combatEvaluation;
        }

        public enum Evaluation
        {
            /// <summary>
            /// Counting up from -2, the values are -2, -1, 0, 1 and 2, so EvenMatch is 0 and the
            /// scale is symmetric around it.
            /// </summary>
            TooWeak = -2,
            Weak,
            EvenMatch,
            Tough,
            VeryTough,
        }

        public TimeSpan GetUnitMoveTime()
        {
            // UnitMoveTime is whole seconds; 90 gives a TimeSpan of 1 minute 30 seconds.
            return TimeSpan.FromSeconds( UnitMoveTime );
        }

        public int UnitId { get; set; }
        public int UnitMoveTime { get; set; }
        public int TotalDestroy { get; set; }
        public int CanDispatchFlg { get; set; }
        public int CanReinforceFlg { get; set; }
        public string TroopAllianceMemberMessage { get; set; }
        /// <summary>
        /// Stays null when no evaluation was given.
        /// </summary>
        public int? CombatEvaluation { get; set; }

        public override string ToString()
        {
            // A null message and an unset evaluation are written as JSON null; the integer fields
            // are written directly.
            string[] pairs = {
                "\"unit_id\":" + JsonExtensions.ToJson(this.UnitId)
              , "\"unit_move_time\":" + JsonExtensions.ToJson(this.UnitMoveTime)
              , "\"total_destroy\":" + JsonExtensions.ToJson(this.TotalDestroy)
              , "\"can_dispatch_flg\":" + JsonExtensions.ToJson(this.CanDispatchFlg)
              , "\"can_reinforce_flg\":" + JsonExtensions.ToJson(this.CanReinforceFlg)
              , "\"troop_alliance_member_message\":" + (this.TroopAllianceMemberMessage != null ? JsonExtensions.ToJson(this.TroopAllianceMemberMessage) : "null")
              , "\"combat_evaluation\":" + (this.CombatEvaluation.HasValue ? JsonExtensions.ToJson(this.CombatEvaluation) : "null")
            };
            return "{"+string.Join(",", pairs)+"}";
        }

        public UnitTroopStatus LoadJson( JsonData json )
        {
            // Returns a new object from the static Parse and leaves this instance unchanged.
            return Parse( json );
        }

        public static UnitTroopStatus Parse( string json )
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static UnitTroopStatus Parse( JsonData jsonData )
        {
            // The cast null gives the call its target type.
            return JsonExtensions.Create(jsonData, (UnitTroopStatus)null);
        }

        public static List<UnitTroopStatus> ParseList( string json )
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<UnitTroopStatus>)null);
        }
    }
}
