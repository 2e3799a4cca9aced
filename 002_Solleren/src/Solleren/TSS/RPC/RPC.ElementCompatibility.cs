/*
 * Pairs an Element with its WeakElement and converts the pair to and from JSON. ToString emits
 * both under snake_case keys, and Parse, ParseList and LoadJson all end in the Create extension on
 * JsonData.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class ElementCompatibility : IJsonLoadable<ElementCompatibility> {
		public ElementCompatibility() {
		}

		public ElementCompatibility(Element element,
		                            Element weakElement) {
			this.Element = element;
			this.WeakElement = weakElement;
		}

		public Element Element { get; set; }
		public Element WeakElement { get; set; }

		public override string ToString() {
			// Both values go straight through ToJson with no null branch, so each member is
			// written entirely by its own ToJson result.
			var args = new string[] {
				"\"element\":" + this.Element.ToJson(),
				"\"weak_element\":" + this.WeakElement.ToJson()
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public ElementCompatibility LoadJson(JsonData json) {
			return Parse(json);
		}

		public static ElementCompatibility Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static ElementCompatibility Parse(JsonData jsonData) {
			return jsonData.Create((ElementCompatibility) null);
		}

		/// <summary>
		/// A single JsonMapper.ToObject call parses the whole text, and the typed null then selects
		/// the list overload of Create.
		/// </summary>
		public static List<ElementCompatibility> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<ElementCompatibility>) null);
		}
		#endregion
	}
}
