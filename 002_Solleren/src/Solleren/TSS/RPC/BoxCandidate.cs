/*
 * Pairs a lot type number with a removal flag and maps the pair to and from JSON. Parse(string)
 * goes through JsonMapper.ToObject and then Create.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BoxCandidate : IJsonLoadable<BoxCandidate>
	{
		public BoxCandidate(int lotType, bool remove)
		{
			LotType = lotType;
			Remove = remove;
		}

		public BoxCandidate()
		{
		}

		public override string ToString()
		{
			// Both members are value types, so neither needs a null branch and the output always
			// has exactly the two keys lot_type and remove.
			var strings = new[] {
				"\"lot_type\":" + LotType.ToJson(),
				"\"remove\":" + Remove.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 候補リスト(種別)
		/// </summary>
		public int LotType
		{
			get;
			set;
		}

		/// <summary>
		/// skip時削除フラグ
		/// </summary>
		public bool Remove
		{
			get;
			set;
		}

		public BoxCandidate LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BoxCandidate Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BoxCandidate Parse(JsonData jsonData)
		{
			return jsonData.Create((BoxCandidate) null);
		}

		public static List<BoxCandidate> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BoxCandidate>) null);
		}

	}
}
