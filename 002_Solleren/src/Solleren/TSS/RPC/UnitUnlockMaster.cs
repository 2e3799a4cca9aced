/*
 * Wraps a single message string and converts it to and from JSON. ToString yields an object whose
 * only key is message, and Parse or ParseList build instances from JSON text.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class UnitUnlockMaster : IJsonLoadable<UnitUnlockMaster>
	{
		public UnitUnlockMaster()
		{
		}
		
		public UnitUnlockMaster(string message)
		{

			Message = message;
		}

		public string Message { get; set; }
		
		
		public override string ToString()
		{
			var props = new []{ 
				"\"message\":" + Message.ToJson()
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Leaves this instance untouched and hands back the object that Parse builds.
		/// </summary>
		public UnitUnlockMaster LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static UnitUnlockMaster Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static UnitUnlockMaster Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((UnitUnlockMaster)null);
		}

		public static List<UnitUnlockMaster> ParseList(string json)
		{
			// The whole parsed document goes to Create with a list as the target type, so the top
			// level is read as a list rather than a single object.
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<UnitUnlockMaster>)null);
		}
	}
}
