using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// ResourceSet の Model クラスです。
    /// </summary>
    public class ResourceSet : IJsonLoadable<ResourceSet>
    {

        public ResourceSet()
        {
        }

		public ResourceSet( int money, int mana, int crystal )
        {
            Money = money;
            Mana = mana;
            Crystal = crystal;
        }

		public int Money { get; set; }
        public int Mana { get; set; }
        public int Crystal { get; set; }

		/// <summary>
		/// Writes money, mana and crystal in that order as one JSON object.
		/// </summary>
		public override string ToString()
		{
			var jsonElements = new []{"\"money\":" + Money.ToJson(), "\"mana\":" + Mana.ToJson(), "\"crystal\":" + Crystal.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public ResourceSet LoadJson(JsonData json)
        {
			return ResourceSet.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から ResourceSet のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>ResourceSet のオブジェクト</returns>
		public static new ResourceSet Parse(string json)
        {
			return ResourceSet.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から ResourceSet のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>ResourceSet のオブジェクト</returns>
		public static ResourceSet Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new resource set, passing null as the extra argument.
			return jsonData.Create<ResourceSet>(null);
		}

        /// <summary>
        /// JSON 文字列から List の ResourceSet のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の ResourceSet のオブジェクト</returns>
        public static new List<ResourceSet> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<ResourceSet>>(null);
        }
    }
}
