/*
 * Carries one chat line as time, name and text strings and converts it to and from JSON. ToString
 * joins the three fields into an object, and Parse or ParseList build messages from JSON.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarChatMessage : IJsonLoadable<WarChatMessage>
	{
		public WarChatMessage()
		{
		}
		
		public WarChatMessage(string time, string name, string text)
		{

			Time = time;

			Name = name;

			Text = text;
		}

		/// <summary>
		/// Time is kept as raw text; nothing here parses or checks it as a date.
		/// </summary>
		public string Time { get; set; }
		
		public string Name { get; set; }
		
		public string Text { get; set; }
		
		
		public override string ToString()
		{
			var props = new []{ 
				"\"time\":" + Time.ToJson(),
				"\"name\":" + Name.ToJson(),
				"\"text\":" + Text.ToJson()
			};
			
			// string.Join puts commas only between pairs, so no trailing comma comes before the
			// closing brace.
			return "{" + string.Join(",", props) + "}";
		}
		
		public WarChatMessage LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarChatMessage Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarChatMessage Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarChatMessage)null);
		}

		public static List<WarChatMessage> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarChatMessage>)null);
		}
	}
}
