/*
 * Carries the result of buying a higher card limit: the updated login user info together with the
 * current lottery info. Parse builds it from JSON, and ToString writes both values back as one
 * object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class PurchaseUpMaxCardNumResponse : IJsonLoadable<PurchaseUpMaxCardNumResponse>
    {
        /// <summary>ログインユーザ情報</summary>
        public LoginUserInfo LoginUserInfo { get; set; }
        /// <summary>ガチャ情報</summary>
        public LotInfo LotInfo { get; set; }

        public override string ToString()
        {
            // Keys come out as login_user_info and then lot_info, each value written by its own
            // ToJson.
            string[] strList = {
                "\"login_user_info\":" + LoginUserInfo.ToJson(),
                "\"lot_info\":" + LotInfo.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public PurchaseUpMaxCardNumResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static PurchaseUpMaxCardNumResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static PurchaseUpMaxCardNumResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((PurchaseUpMaxCardNumResponse)null);
        }
    }
}
