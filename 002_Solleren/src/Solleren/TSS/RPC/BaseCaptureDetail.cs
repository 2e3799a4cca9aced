/*
 * Describes one capture target in full and maps it to and from JSON. It nests a list of
 * BaseCaptureDispatchInfo entries and one BaseCaptureDestroyInfo. Parsing goes from text through
 * JsonMapper to a JsonData tree and then to Create, and ToString writes eight keys in the order
 * the constructor takes its arguments.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BaseCaptureDetail : IJsonLoadable<BaseCaptureDetail>
	{
		public BaseCaptureDetail(int baseCaptureId, BaseCaptureState state, string name, Position pos, int npcFortRank, int? npcCardNumber, List<BaseCaptureDispatchInfo> dispatchInfo, BaseCaptureDestroyInfo destroyInfo)
		{
			BaseCaptureId = baseCaptureId;
			State = state;
			Name = name;
			Pos = pos;
			NpcFortRank = npcFortRank;
			NpcCardNumber = npcCardNumber;
			DispatchInfo = dispatchInfo;
			DestroyInfo = destroyInfo;
		}

		public BaseCaptureDetail()
		{
		}

		public override string ToString()
		{
			// Only NpcCardNumber, DispatchInfo and DestroyInfo get a null branch that writes null;
			// the other members are passed to ToJson as they are. DispatchInfo is written as a
			// JSON array by hand: each entry goes through ToJson and the results are joined with
			// commas, so an empty list yields [] and a list of two yields [a,b].
			var strings = new[] {
				"\"base_capture_id\":" + BaseCaptureId.ToJson(),
				"\"state\":" + State.ToJson(),
				"\"name\":" + Name.ToJson(),
				"\"pos\":" + Pos.ToJson(),
				"\"npc_fort_rank\":" + NpcFortRank.ToJson(),
				"\"npc_card_number\":" + (NpcCardNumber != null ? NpcCardNumber.ToJson() : "null"),
				"\"dispatch_info\":" + (DispatchInfo != null ? "[" + string.Join(",", (from i in DispatchInfo select i.ToJson()).ToArray()) + "]" : "null"),
				"\"destroy_info\":" + (DestroyInfo != null ? DestroyInfo.ToJson() : "null")
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 拠点獲得ID
		/// </summary>
		public int BaseCaptureId
		{
			get;
			set;
		}

		public BaseCaptureState State
		{
			get;
			set;
		}

		/// <summary>
		/// 拠点名
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		public Position Pos
		{
			get;
			set;
		}

		/// <summary>
		/// 拠点難易度
		/// </summary>
		public int NpcFortRank
		{
			get;
			set;
		}

		/// <summary>
		/// 守備武将番号
		/// </summary>
		public int? NpcCardNumber
		{
			get;
			set;
		}

		/// <summary>
		/// 出撃情報リスト
		/// </summary>
		public List<BaseCaptureDispatchInfo> DispatchInfo
		{
			get;
			set;
		}

		/// <summary>
		/// 攻略情報
		/// </summary>
		public BaseCaptureDestroyInfo DestroyInfo
		{
			get;
			set;
		}

		public BaseCaptureDetail LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BaseCaptureDetail Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BaseCaptureDetail Parse(JsonData jsonData)
		{
			return jsonData.Create((BaseCaptureDetail) null);
		}

		public static List<BaseCaptureDetail> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BaseCaptureDetail>) null);
		}

	}
}
