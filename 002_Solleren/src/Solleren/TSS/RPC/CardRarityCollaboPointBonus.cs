/*
 * Pairs a Rarity with a bonus percentage and converts the pair to and from JSON with the shared
 * Parse, ParseList and ToString pattern.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class CardRarityCollaboPointBonus : IJsonLoadable<CardRarityCollaboPointBonus>
	{
		public CardRarityCollaboPointBonus(Rarity rarity, int bonusPercent)
		{
			Rarity = rarity;
			BonusPercent = bonusPercent;
		}

		public CardRarityCollaboPointBonus()
		{
		}

		public override string ToString()
		{
			// Neither member has a null branch, so both keys are always written, rarity first.
			// BonusPercent goes out as the raw int percent, and no member of this class turns it
			// into a multiplier.
			var strings = new[] {
				"\"rarity\":" + Rarity.ToJson(),
				"\"bonus_percent\":" + BonusPercent.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		public Rarity Rarity
		{
			get;
			set;
		}

		/// <summary>
		/// 倍率パーセント100=1.0倍、101=1.01倍
		/// </summary>
		public int BonusPercent
		{
			get;
			set;
		}

		public CardRarityCollaboPointBonus LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static CardRarityCollaboPointBonus Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static CardRarityCollaboPointBonus Parse(JsonData jsonData)
		{
			return jsonData.Create((CardRarityCollaboPointBonus) null);
		}

		public static List<CardRarityCollaboPointBonus> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<CardRarityCollaboPointBonus>) null);
		}

	}
}
