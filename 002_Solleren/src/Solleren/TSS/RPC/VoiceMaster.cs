/*
 * Links a card number, a category id and a voice id in one record that converts to and from JSON.
 * ToString writes the three integers under snake_case keys, and the Parse methods rebuild records
 * from JSON text.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class VoiceMaster : IJsonLoadable<VoiceMaster>
	{
		public VoiceMaster()
		{
		}
		
		public VoiceMaster(int cardNumber, int categoryId, int voiceId)
		{

			CardNumber = cardNumber;

			CategoryId = categoryId;

			VoiceId = voiceId;
		}

		public int CardNumber { get; set; }
		
		public int CategoryId { get; set; }
		
		public int VoiceId { get; set; }
		
		
		public override string ToString()
		{
			// Key order in the output follows this array: card_number, category_id, voice_id.
			var props = new []{ 
				"\"card_number\":" + CardNumber.ToJson(),
				"\"category_id\":" + CategoryId.ToJson(),
				"\"voice_id\":" + VoiceId.ToJson()
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		public VoiceMaster LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static VoiceMaster Parse(string json)
		{
			// Turns the text into a JsonData tree first, then delegates, so both Parse overloads
			// end in the same Create call.
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static VoiceMaster Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((VoiceMaster)null);
		}

		public static List<VoiceMaster> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<VoiceMaster>)null);
		}
	}
}
