/*
 * Summarises one capture target: its ID, state, name and position, two counts, a modification time
 * kept as a string, and a dispatched flag. Static Parse and ParseList build it from JSON text, and
 * LoadJson does the same for the IJsonLoadable interface. ToString writes the eight values back as
 * one JSON object.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BaseCaptureInfo : IJsonLoadable<BaseCaptureInfo>
	{
		public BaseCaptureInfo(int baseCaptureId, BaseCaptureState state, string name, Position pos, int dispatchNum, int arrivalNum, string dateModified, bool isDispatched)
		{
			BaseCaptureId = baseCaptureId;
			State = state;
			Name = name;
			Pos = pos;
			DispatchNum = dispatchNum;
			ArrivalNum = arrivalNum;
			DateModified = dateModified;
			IsDispatched = isDispatched;
		}

		public BaseCaptureInfo()
		{
		}

		public override string ToString()
		{
			// No member has a null branch here; every value is passed straight to ToJson. The keys
			// follow constructor order and are joined with commas inside braces.
			var strings = new[] {
				"\"base_capture_id\":" + BaseCaptureId.ToJson(),
				"\"state\":" + State.ToJson(),
				"\"name\":" + Name.ToJson(),
				"\"pos\":" + Pos.ToJson(),
				"\"dispatch_num\":" + DispatchNum.ToJson(),
				"\"arrival_num\":" + ArrivalNum.ToJson(),
				"\"date_modified\":" + DateModified.ToJson(),
				"\"is_dispatched\":" + IsDispatched.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 拠点番号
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
		/// 出撃数
		/// </summary>
		public int DispatchNum
		{
			get;
			set;
		}

		/// <summary>
		/// 到着数
		/// </summary>
		public int ArrivalNum
		{
			get;
			set;
		}

		/// <summary>
		/// データ更新日時
		/// </summary>
		public string DateModified
		{
			get;
			set;
		}

		/// <summary>
		/// 出撃済みか
		/// </summary>
		public bool IsDispatched
		{
			get;
			set;
		}

		public BaseCaptureInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BaseCaptureInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BaseCaptureInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((BaseCaptureInfo) null);
		}

		/// <summary>
		/// Parses the whole string once and lets Create build a List of this type from the
		/// resulting tree. Unlike Parse(string), it does not go through Parse(JsonData).
		/// </summary>
		public static List<BaseCaptureInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BaseCaptureInfo>) null);
		}

	}
}
