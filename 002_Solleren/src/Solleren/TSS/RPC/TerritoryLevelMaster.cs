/*
 * Holds the four integer values of one territory level entry, bonus material, bonus defense, fame
 * required and time required, and converts them to and from JSON. SmallMasters holds a list of
 * these and serialises each entry through ToJson.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class TerritoryLevelMaster : IJsonLoadable<TerritoryLevelMaster>
	{
		/// <summary>
		/// All four values are plain ints with no null case, so ToString always writes a number for
		/// each of them.
		/// </summary>
		public int BonusMaterial{ get; set; }
		public int BonusDefense{ get; set; }
		public int FameRequired{ get; set; }
		public int TimeRequired{ get; set; }

		public TerritoryLevelMaster()
		{
		}

		public TerritoryLevelMaster(int bonusMaterial, int bonusDefense, int fameRequired, int timeRequired)
		{
			this.BonusMaterial = bonusMaterial;
			this.BonusDefense = bonusDefense;
			this.FameRequired = fameRequired;
			this.TimeRequired = timeRequired;
		}

		/// <summary>
		/// Keys are written in declaration order, bonus_material first and time_required last.
		/// </summary>
		override public string ToString() {
			string[] parameters = {
				"\"bonus_material\":"+BonusMaterial.ToJson(),
				"\"bonus_defense\":"+BonusDefense.ToJson(),
				"\"fame_required\":"+FameRequired.ToJson(),
				"\"time_required\":"+TimeRequired.ToJson(),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		public TerritoryLevelMaster LoadJson(JsonData json)
			{ return Parse(json); }
		static public TerritoryLevelMaster Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		/// <summary>
		/// The typed null only picks the Create overload for this class.
		/// </summary>
		static public TerritoryLevelMaster Parse(JsonData jsonData)
			{ return jsonData.Create((TerritoryLevelMaster) null); }
		static public List<TerritoryLevelMaster> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<TerritoryLevelMaster>) null); }
	}
}
