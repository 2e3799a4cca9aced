/*
 * Holds the notice update date from get_notice_update_date. JSON text or JsonData becomes the
 * object through Parse and JsonExtensions.Create, and ToString writes the date under one key.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_notice_update_dateのレスポンス情報
    /// </summary>
    public class GetNoticeUpdateDateResponse : IJsonLoadable<GetNoticeUpdateDateResponse>
    {
        /// <summary>
        /// お知らせ更新日時(UNIXタイムスタンプ文字列)
        /// </summary>
        public string UpdateDate { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // The date is written as the string it was stored as; no number or DateTime conversion
            // is done here.
            entries.Add("\"update_date\":" + UpdateDate.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        /// <summary>
        /// LoadJson ignores this instance's state and returns whatever Parse builds from the data.
        /// </summary>
        public GetNoticeUpdateDateResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetNoticeUpdateDateResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetNoticeUpdateDateResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetNoticeUpdateDateResponse)null);
        }
    }
}
