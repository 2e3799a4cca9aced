/*
 * Holds a queue id and a queue detail type, both integers, and converts them to and from JSON.
 * Parse(string) reads text into a JsonData tree for Parse(JsonData), which LoadJson also uses.
 * ToString writes queue_id and then queue_detail_type.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class DelayQueue : IJsonLoadable<DelayQueue>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public DelayQueue()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public DelayQueue(int queueId, int queueDetailType)
        {
            this.QueueId = queueId;
            // Neither value is range-checked, so zero or negative numbers are stored as given.
            this.QueueDetailType = queueDetailType;
        }

        /// <summary>
        /// queue_id
        /// </summary>
        public int QueueId { get; set; }
        /// <summary>
        /// queue_detail_type
        /// </summary>
        public int QueueDetailType { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // Both fields are value types, so no null guards are needed and each key is always
            // written.
            string[] elements = {
                "\"queue_id\":" + this.QueueId.ToJson(),
                "\"queue_detail_type\":" + this.QueueDetailType.ToJson(),
            };
            // The result has the form {"queue_id":…,"queue_detail_type":…}.
            return "{" + string.Join(",", elements) + "}";
        }
        public DelayQueue LoadJson(JsonData json)
        {
            // Returns the result of Parse rather than filling this instance.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static DelayQueue Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static DelayQueue Parse(JsonData jsonData)
        {
            return jsonData.Create((DelayQueue)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<DelayQueue> ParseList(string json)
        {
            // Reads the text once and asks Create for a List of queue entries.
            return JsonMapper.ToObject(json).Create((List<DelayQueue>)null);
        }
    }
}
