/*
 * Stands for the result of saving push notification settings and has no fields, so it only parses
 * JSON into an empty instance and writes itself as an empty object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class SetPushNotificationSettingResponse : IJsonLoadable<SetPushNotificationSettingResponse>
    {
        public override string ToString()
        {
            // An empty array joins to an empty string, so the result is always {}.
            string[] strList = {};
            return "{" + string.Join(",", strList) + "}";
        }

        public SetPushNotificationSettingResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SetPushNotificationSettingResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SetPushNotificationSettingResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((SetPushNotificationSettingResponse)null);
        }
    }
}
