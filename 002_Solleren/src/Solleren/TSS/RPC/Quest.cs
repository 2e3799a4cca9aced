using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Quest の Model クラスです。
    /// </summary>
    public class Quest : IJsonLoadable<Quest>
    {

        public Quest()
        {
        }

		public Quest( int questId, bool isComplete, string asset, string navigateSceneName, KeyQuest keyQuest )
        {
            QuestId = questId;
            IsComplete = isComplete;
            Asset = asset;
            NavigateSceneName = navigateSceneName;
            KeyQuest = keyQuest;
        }

		public int QuestId { get; set; }
        public bool IsComplete { get; set; }
        public string Asset { get; set; }
        public string NavigateSceneName { get; set; }
        public KeyQuest KeyQuest { get; set; }

		/// <summary>
		/// Writes quest_id, is_complete, asset, navigate_scene_name and key_quest in that order.
		/// </summary>
		public override string ToString()
		{
			// Asset, the scene name and the nested key quest are each written as the literal null
			// when absent, so the key is still emitted.
			var jsonElements = new []{"\"quest_id\":" + QuestId.ToJson(), "\"is_complete\":" + IsComplete.ToJson(), "\"asset\":" + (Asset == null ? "null" : Asset.ToJson()), "\"navigate_scene_name\":" + (NavigateSceneName == null ? "null" : NavigateSceneName.ToJson()), "\"key_quest\":" + (KeyQuest == null ? "null" : KeyQuest.ToJson())};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public Quest LoadJson(JsonData json)
        {
			return Quest.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から Quest のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>Quest のオブジェクト</returns>
		public static new Quest Parse(string json)
        {
			return Quest.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から Quest のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>Quest のオブジェクト</returns>
		public static Quest Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new quest, passing null as the extra argument.
			return jsonData.Create<Quest>(null);
		}

        /// <summary>
        /// JSON 文字列から List の Quest のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の Quest のオブジェクト</returns>
        public static new List<Quest> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<Quest>>(null);
        }
    }
}
