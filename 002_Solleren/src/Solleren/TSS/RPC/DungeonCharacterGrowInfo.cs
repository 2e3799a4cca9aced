/*
 * Records how one card's stats changed in a dungeon as two parallel lists of doubles, before and
 * after. The typed properties read fixed positions in those lists and truncate the first four to
 * int. The combat power totals add those four ints together. Both lists need at least six entries
 * for every accessor to work; shorter lists make the List indexer throw
 * ArgumentOutOfRangeException.
 */
using LitJson.Solleren;

using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class DungeonCharacterGrowInfo : IJsonLoadable<DungeonCharacterGrowInfo>
	{
		const int ParameterOffset = 2;
		/// <summary>
		/// Both lists share this slot layout: 0 HP, 1 MP, 2 attack, 3 speed, 4 move, 5 destroy. The
		/// int cast truncates, so 99.9 reads as 99.
		/// </summary>
		public int BeforeMaxHp
		{
			get
			{
				return (int)BeforeStatus[0];
			}
		}

		public int BeforeMaxMp
		{
			get
			{
				return (int)BeforeStatus[1];
			}
		}

		public int BeforeAttack
		{
			get
			{
				return (int)BeforeStatus[2];
			}
		}

		public int BeforeSpeed
		{
			get
			{
				return (int)BeforeStatus[3];
			}
		}

		public double BeforeMove
		{
			get
			{
				return BeforeStatus[4];
			}
		}

		public double BeforeDestroy
		{
			get
			{
				return BeforeStatus[5];
			}
		}

		public int AfterMaxHp
		{
			get
			{
				return (int)AfterStatus[0];
			}
		}

		public int AfterMaxMp
		{
			get
			{
				return (int)AfterStatus[1];
			}
		}

		public int AfterAttack
		{
			get
			{
				return (int)AfterStatus[2];
			}
		}

		public int AfterSpeed
		{
			get
			{
				return (int)AfterStatus[3];
			}
		}

		public double AfterMove
		{
			get
			{
				return AfterStatus[4];
			}
		}

		public double AfterDestroy
		{
			get
			{
				return AfterStatus[5];
			}
		}

		/// <summary>
		/// Move and destroy are left out; for example, before [100, 40, 30.7, 25, 1.5, 0.2] gives
		/// 100 + 40 + 30 + 25 = 195.
		/// </summary>
		public int BeforeCombatPower
		{
			get
			{
				return BeforeMaxHp + BeforeMaxMp + BeforeAttack + BeforeSpeed;
			}
		}

		public int AfterCombatPower
		{
			get
			{
				return AfterMaxHp + AfterMaxMp + AfterAttack + AfterSpeed;
			}
		}
		public DungeonCharacterGrowInfo()
		{
		}
		public DungeonCharacterGrowInfo(int cardId, List<double> beforeStatus, List<double> afterStatus)
		{
			this.CardId = cardId;
			this.BeforeStatus = beforeStatus;
			this.AfterStatus = afterStatus;
		}
		public int CardId { get; set; }
		public List<double> BeforeStatus { get; set; }
		public List<double> AfterStatus { get; set; }
		public override string ToString()
		{
			// Both lists are written in order, so the slot layout survives a round trip through
			// Parse.
			string[] fields = new string[] {
"\"card_id\":" + this.CardId.ToJson(),
"\"before_status\":" + "[" + string.Join(",", this.BeforeStatus.Select(i => i.ToJson()).ToArray()) + "]",
"\"after_status\":" + "[" + string.Join(",", this.AfterStatus.Select(i => i.ToJson()).ToArray()) + "]",
};
			return "{" + string.Join(",", fields) + "}";
		}
		public DungeonCharacterGrowInfo LoadJson(JsonData json)
		{
			return DungeonCharacterGrowInfo.Parse(json);
		}
		public static DungeonCharacterGrowInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DungeonCharacterGrowInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((DungeonCharacterGrowInfo)null);
		}
		public static List<DungeonCharacterGrowInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<DungeonCharacterGrowInfo>)null);
		}
	}
}
