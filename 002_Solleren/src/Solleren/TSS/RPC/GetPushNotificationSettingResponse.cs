/*
 * Holds the push notification settings as a list of PushNotification entries, read from JSON by
 * Parse and written by ToString into a push_notification array inside one object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetPushNotificationSettingResponse : IJsonLoadable<GetPushNotificationSettingResponse>
    {
        /// <summary>PUSH通知設定情報</summary>
        public List<PushNotification> PushNotification { get; set; }

        public override string ToString()
        {
            // The list is joined with commas inside brackets, so two settings give [a,b] and no
            // settings give [].
            string[] strList = {
                "\"push_notification\":[" + string.Join(",", PushNotification.Select(i => i.ToJson()).ToArray()) + "]",
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetPushNotificationSettingResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetPushNotificationSettingResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetPushNotificationSettingResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetPushNotificationSettingResponse)null);
        }
    }
}
