/*
 * Carries a player's win count and optional rate values, derives a rank from win-count thresholds
 * in the master data, and converts to and from JSON.
 */
using System.Collections.Generic;
using System.Linq;

using LitJson.Solleren;

using Solleren.Extensions;
using Solleren.TSS.Models;


namespace Solleren.TSS.RPC
{
    public class StrifeUserInfo : IJsonLoadable<StrifeUserInfo>
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public StrifeUserInfo() { }

        /// <summary>
        /// StrifeUserInfoオブジェクトを生成する
        /// </summary>
        public StrifeUserInfo( int winCount, int? rate, int? rateDifference )
        {
            WinCount = winCount;
            Rate = rate;
            RateDifference = rateDifference;
        }


        /// <summary>
        /// Caches the rank after its first read, so later changes to WinCount do not update it.
        /// </summary>
        private int? rank;

        public int Rank
        {
            get
            {
                // Rank is the index of the last threshold at or below WinCount. With thresholds
                // [0, 5, 20], 7 wins give 1; if no threshold is met, FindLastIndex gives -1.
                if ( !rank.HasValue )
                    rank = GameModel.Current.Master.SmallMasters.Data.StrifeRankWinCount.FindLastIndex(count => count <= WinCount);
                return rank.Value;
            }
        }
        public int WinCount { get; set; }
        public int? Rate { get; set; }
        public int? RateDifference { get; set; }

        public override string ToString()
        {
            // An unset Rate or RateDifference is written as JSON null.
            string[] pairs = {
                "\"win_count\":" + JsonExtensions.ToJson(this.WinCount)
              , "\"rate\":" + (this.Rate.HasValue ? JsonExtensions.ToJson(this.Rate) : "null")
              , "\"rate_difference\":" + (this.RateDifference.HasValue ? JsonExtensions.ToJson(this.RateDifference) : "null")
            };
            return "{"+string.Join(",", pairs)+"}";
        }

        public StrifeUserInfo LoadJson( JsonData json )
        {
            return Parse( json );
        }

        public static StrifeUserInfo Parse( string json )
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static StrifeUserInfo Parse( JsonData jsonData )
        {
            // The cast null gives the call its target type.
            return JsonExtensions.Create(jsonData, (StrifeUserInfo)null);
        }

        public static List<StrifeUserInfo> ParseList( string json )
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<StrifeUserInfo>)null);
        }
    }
}
