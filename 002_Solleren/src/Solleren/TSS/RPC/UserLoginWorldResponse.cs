/*
 * Holds the user_login_world reply: the history-mode flag, login user data, birthdate, purchase
 * total, three war time strings and an optional collaboration id. Parse builds the object from
 * JSON text or JsonData through JsonExtensions.Create. ToString writes the eight keys in
 * declaration order, printing null for each optional value that is unset.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// user_login_worldのレスポンス情報
    /// </summary>
    public class UserLoginWorldResponse : IJsonLoadable<UserLoginWorldResponse>
    {
        /// <summary>
        /// 思い出モードか
        /// </summary>
        public bool IsHistoryMode { get; set; }

        /// <summary>
        /// ログインユーザー情報
        /// </summary>
        public LoginUserInfo LoginUserInfo { get; set; }

        /// <summary>
        /// 生年月日
        /// </summary>
        public string Birthdate { get; set; }

        /// <summary>
        /// 合計課金金額
        /// </summary>
        public string TotalPurchaseAmount { get; set; }

        /// <summary>
        /// このイベントの開戦時間
        /// </summary>
        public string WarMatchingTime { get; set; }

        /// <summary>
        /// このイベントの開戦時間
        /// </summary>
        public string WarStartTime { get; set; }

        /// <summary>
        /// このイベントの終戦時間
        /// </summary>
        public string WarEndTime { get; set; }

        /// <summary>
        /// コラボID
        /// </summary>
        public int? CollaboId { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // The flag is a plain bool, so it always prints a value.
            entries.Add("\"is_history_mode\":" + IsHistoryMode.ToJson());
            // this. marks the property, which shares its name with the LoginUserInfo type; the
            // nested object writes its own JSON.
            entries.Add("\"login_user_info\":" + this.LoginUserInfo.ToJson());
            entries.Add("\"birthdate\":" + (Birthdate != null ? Birthdate.ToJson() : "null"));
            // The total is a string and is written as it is stored, with no null branch.
            entries.Add("\"total_purchase_amount\":" + TotalPurchaseAmount.ToJson());
            // Each war time is null-checked on its own, so one unset time prints null while the
            // others keep their values.
            entries.Add("\"war_matching_time\":" + (WarMatchingTime != null ? WarMatchingTime.ToJson() : "null"));
            entries.Add("\"war_start_time\":" + (WarStartTime != null ? WarStartTime.ToJson() : "null"));
            entries.Add("\"war_end_time\":" + (WarEndTime != null ? WarEndTime.ToJson() : "null"));
            // CollaboId is an int?, and an unset id prints null rather than 0.
            entries.Add("\"collabo_id\":" + (CollaboId != null ? CollaboId.ToJson() : "null"));

            // Eight entries are joined with seven commas.
            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public UserLoginWorldResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static UserLoginWorldResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static UserLoginWorldResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (UserLoginWorldResponse)null);
        }
    }
}
