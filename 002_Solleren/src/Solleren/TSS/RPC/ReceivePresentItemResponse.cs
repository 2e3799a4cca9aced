using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Result of receiving presents: the updated resources, a cap warning, and the IDs received.
	/// </summary>
	public class ReceivePresentItemResponse : IJsonLoadable<ReceivePresentItemResponse>
	{
		/// <summary> 現在のユーザ資源の数 </summary>
		public UserPoint UserPoint { get; set; }
		/// <summary> 受け取りの結果、UserPointが資源の最大値に達したか true: 達した </summary>
		public bool IsExcessResourceWarning { get; set; }
		/// <summary> 受け取ったプレゼント(atbookguid)リスト </summary>
		public List<int?> ReceivedPresentIds { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// UserPoint is not null-checked; IsExcessResourceWarning is a plain bool, so it is
			// always written.
			var retJson = new string[]{
				"\"user_point\":" + UserPoint.ToJson(),
				"\"is_excess_resource_warning\":" + IsExcessResourceWarning.ToJson(),
				"\"received_present_ids\":" + ((ReceivedPresentIds == null) ?  "null" : "[" + string.Join(",", ReceivedPresentIds.Select(i => i.ToJson()).ToArray()) + "]")
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public ReceivePresentItemResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static ReceivePresentItemResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static ReceivePresentItemResponse Parse(JsonData jsonData)
		{
			// Returns a new instance built by Create.
			return jsonData.Create<ReceivePresentItemResponse>(null);
		}
	}
}
