/*
 * Holds a player's point balances and exposes Cp as the sum of purchased and free Cp. Field names
 * are written in snake_case when converting to and from JSON.
 */
using System.Collections.Generic;
using System.Linq;

using LitJson.Solleren;

using Solleren.Extensions;
using Solleren.TSS.Models;


namespace Solleren.TSS.RPC
{
    public class UserPoint : IJsonLoadable<UserPoint>
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public UserPoint() { }

        /// <summary>
        /// UserPointオブジェクトを生成する
        /// </summary>
        public UserPoint( int sp, int purchaseCp, int freeCp, int kp, int? collaboPoint, int goddessMedal )
        {
            Sp = sp;
            PurchaseCp = purchaseCp;
            FreeCp = freeCp;
            Kp = kp;
            CollaboPoint = collaboPoint;
            GoddessMedal = goddessMedal;
        }

        public int Cp
        {
            // Cp is computed, not stored. For example, 120 purchased plus 30 free gives 150, and
            // ToString writes no key for it.
            get { return this.FreeCp+this.PurchaseCp; }
        }

        public int Sp { get; set; }
        public int PurchaseCp { get; set; }
        public int FreeCp { get; set; }
        public int Kp { get; set; }
        /// <summary>
        /// Nullable, so an absent collabo point stays distinct from zero.
        /// </summary>
        public int? CollaboPoint { get; set; }
        public int GoddessMedal { get; set; }

        public override string ToString()
        {
            // Only CollaboPoint is checked for a value; when unset it is written as JSON null.
            string[] pairs = {
                "\"sp\":" + JsonExtensions.ToJson(this.Sp)
              , "\"purchase_cp\":" + JsonExtensions.ToJson(this.PurchaseCp)
              , "\"free_cp\":" + JsonExtensions.ToJson(this.FreeCp)
              , "\"kp\":" + JsonExtensions.ToJson(this.Kp)
              , "\"collabo_point\":" + (this.CollaboPoint.HasValue ? JsonExtensions.ToJson(this.CollaboPoint) : "null")
              , "\"goddess_medal\":" + JsonExtensions.ToJson(this.GoddessMedal)
            };
            return "{"+string.Join(",", pairs)+"}";
        }

        public UserPoint LoadJson( JsonData json )
        {
            // Returns a new object from the static Parse and leaves this instance unchanged.
            return Parse( json );
        }

        public static UserPoint Parse( string json )
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static UserPoint Parse( JsonData jsonData )
        {
            // The cast null gives the call its target type.
            return JsonExtensions.Create(jsonData, (UserPoint)null);
        }

        public static List<UserPoint> ParseList( string json )
        {
            // The cast to a list type makes Create build a list of these records.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<UserPoint>)null);
        }
    }
}
