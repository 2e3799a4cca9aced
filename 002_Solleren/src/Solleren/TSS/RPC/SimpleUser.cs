using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// SimpleUser の Model クラスです。
    /// </summary>
    public class SimpleUser : IJsonLoadable<SimpleUser>
    {

        public SimpleUser()
        {
        }

		public SimpleUser( int userId, string userName )
        {
            UserId = userId;
            UserName = userName;
        }

		public int UserId { get; set; }
        public string UserName { get; set; }

		/// <summary>
		/// Writes a two-key object with user_id first, then user_name.
		/// </summary>
		public override string ToString()
		{
			// UserName goes straight to ToJson with no null branch of its own.
			var jsonElements = new []{"\"user_id\":" + UserId.ToJson(), "\"user_name\":" + UserName.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public SimpleUser LoadJson(JsonData json)
        {
			return SimpleUser.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から SimpleUser のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>SimpleUser のオブジェクト</returns>
		public static new SimpleUser Parse(string json)
        {
			return SimpleUser.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から SimpleUser のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>SimpleUser のオブジェクト</returns>
		public static SimpleUser Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new user, passing null as the extra argument.
			return jsonData.Create<SimpleUser>(null);
		}

        /// <summary>
        /// JSON 文字列から List の SimpleUser のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の SimpleUser のオブジェクト</returns>
        public static new List<SimpleUser> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<SimpleUser>>(null);
        }
    }
}
