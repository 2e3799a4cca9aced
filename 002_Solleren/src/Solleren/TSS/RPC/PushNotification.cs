using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// PushNotification の Model クラスです。
    /// </summary>
    public class PushNotification : IJsonLoadable<PushNotification>
    {

        public PushNotification()
        {
        }

		public PushNotification( int id, string name, bool notify )
        {
            Id = id;
            Name = name;
            Notify = notify;
        }

		public int Id { get; set; }
        public string Name { get; set; }
        public bool Notify { get; set; }

		/// <summary>
		/// Writes one JSON object with keys in this fixed order: id, name, notify.
		/// </summary>
		public override string ToString()
		{
			// Name goes straight to ToJson with no null branch of its own.
			var jsonElements = new []{"\"id\":" + Id.ToJson(), "\"name\":" + Name.ToJson(), "\"notify\":" + Notify.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public PushNotification LoadJson(JsonData json)
        {
			return PushNotification.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から PushNotification のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>PushNotification のオブジェクト</returns>
		public static new PushNotification Parse(string json)
        {
			return PushNotification.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から PushNotification のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>PushNotification のオブジェクト</returns>
		public static PushNotification Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new setting, passing null as the extra argument.
			return jsonData.Create<PushNotification>(null);
		}

        /// <summary>
        /// JSON 文字列から List の PushNotification のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の PushNotification のオブジェクト</returns>
        public static new List<PushNotification> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<PushNotification>>(null);
        }
    }
}
