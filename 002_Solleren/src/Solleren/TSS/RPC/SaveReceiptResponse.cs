/*
 * Carries the outcome of saving a purchase receipt: a save state code, the names of the user and
 * world that reached the campaign, and the running purchase total, which is kept as a string.
 * Parse reads these from JSON, and ToString writes the four values back out as one object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class SaveReceiptResponse : IJsonLoadable<SaveReceiptResponse>
    {
        /// <summary>保存状態</summary>
        /// <remarks>0：未保存、1：ゲームで完了済み、2：キャンペーンチェック済み</remarks>
        public int SaveState { get; set; }
        /// <summary>キャンペーン達成ユーザ名(番頭番付1位)</summary>
        public string CompletedUserName { get; set; }
        /// <summary>キャンペーン達成ワールド名(番頭番付1位のワールド名)</summary>
        public string CompletedWorldName { get; set; }
        /// <summary>累計課金額(円)</summary>
        public string TotalPurchaseAmount { get; set; }

        public override string ToString()
        {
            // The two campaign names are null-checked and become the literal null when missing.
            // The state code and the purchase total go straight to ToJson, so a state of 1 is
            // written as "save_state":1.
            string[] strList = {
                "\"save_state\":" + SaveState.ToJson(),
                "\"completed_user_name\":" + (CompletedUserName != null ? CompletedUserName.ToJson() : "null"),
                "\"completed_world_name\":" + (CompletedWorldName != null ? CompletedWorldName.ToJson() : "null"),
                "\"total_purchase_amount\":" + TotalPurchaseAmount.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public SaveReceiptResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SaveReceiptResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SaveReceiptResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((SaveReceiptResponse)null);
        }
    }
}
