/*
 * Holds the master definition of a box draw lineup for one lot type. It uses the same lazy rarity
 * grouping as BoxLot but reads Lineup, and its counts sum TotalNum, which gives the full box as
 * defined instead of what remains. The card master data in GameModel.Current supplies each card's
 * rarity. ToString writes JSON, and the Parse methods build instances through the LitJson Create
 * extension.
 */
using DeckModels = Solleren.TSS.Models.Decks;
using LitJson.Solleren;
using LitJson;
using System.Collections.Generic;
using Solleren.TSS.Models;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// ボックスガチャ.
	/// </summary>
	public class BoxLotMaster : IJsonLoadable<BoxLotMaster>
	{
		/// <summary>
		/// Per-rarity caches filled on first read and never reset, so replacing Lineup later leaves
		/// them holding the earlier filter result.
		/// </summary>
		private List<BoxLotLineup> rareCards;
		private List<BoxLotLineup> superRareCards;
		private List<BoxLotLineup> ultraRareCards;
		private List<BoxLotLineup> geruRareCards;
		
		public BoxLotMaster()
		{
		}

		public BoxLotMaster(int lotType, string name, List<BoxLotLineup> lineup)
		{
			LotType = lotType;
			Name = name;
			Lineup = lineup;
		}
		
		/// <summary>
		/// Rーカードのリストを返します.
		/// </summary>
		/// <returns>Rーカードのリスト.</returns>
		public List<BoxLotLineup> RareCards
		{
			get
			{
				if(rareCards == null)
				{
					rareCards = GetCardsByRarity(Rarity.Rare);
				}
				return rareCards;
			}
		}
		
		/// <summary>
		/// SRーカードのリストを返します
		/// </summary>
		/// <returns>SRーカードのリスト.</returns>
		public List<BoxLotLineup> SuperRareCards
		{
			get
			{
				if(superRareCards == null)
				{
					superRareCards = GetCardsByRarity(Rarity.SuperRare);
				}
				return superRareCards;
			}
		}
		
		/// <summary>
		/// URーカードのリストを返します.
		/// </summary>
		/// <returns>URーカードのリスト.</returns>
		public List<BoxLotLineup> UltraRareCards
		{
			get
			{
				if(ultraRareCards == null)
				{
					ultraRareCards = GetCardsByRarity(Rarity.UltraRare);
				}
				return ultraRareCards;
			}
		}
		
		/// <summary>
		/// 伝説ーカードのリストを返します.
		/// </summary>
		/// <returns>伝説ーカードのリスト.</returns>
		public List<BoxLotLineup> GeruRareCards
		{
			get
			{
				if(geruRareCards == null)
				{
					geruRareCards = GetCardsByRarity(Rarity.GeruRare);
				}
				return geruRareCards;
			}
		}

		public int CardCount
		{
			get
			{
				// Totals copies across the whole lineup through GetBoxCardCount.
				return GetBoxCardCount(Lineup);
			}
		}

		public int RareCardCount
		{
			get
			{
				return GetBoxCardCount(RareCards);
			}
		}

		public int SuperRareCardCount
		{
			get
			{
				return GetBoxCardCount(SuperRareCards);
			}
		}

		public int UltraRareCardCount
		{
			get
			{
				return GetBoxCardCount(UltraRareCards);
			}
		}

		public int GeruRareCardCount
		{
			get
			{
				return GetBoxCardCount(GeruRareCards);
			}
		}

		/// <summary>
		/// 渡されたボックスガチャに含まれるカードの数を返します.
		/// </summary>
		/// <returns>渡されたリストに含まれるカードの数.</returns>
		/// <param name="lineup">ボックスガチャに含まれるカードのリスト.</param>
		public int GetBoxCardCount(List<BoxLotLineup> lineup)
		{
			// Sums TotalNum over the entries; e.g. entries with totals 5 and 1 give 6, and an
			// empty lineup gives 0.
			return lineup.Sum(card => card.TotalNum);
		}
		
		/// <summary>
		/// ボックスガチャ内の渡されたレアリティのカード一覧を返す
		/// </summary>
		/// <returns>渡された<see cref="Rarity"/>のカードのみが含まれる<see cref="BoxLotLineup"/>のリスト.</returns>
		/// <param name="rarity">絞り込むレアリティ</param>
		private List<BoxLotLineup> GetCardsByRarity(Rarity rarity)
		{
			return Lineup.FindAll(card => {
				// Each lineup entry's rarity comes from its card master, so master data must cover
				// every card number in the lineup.
				var master = GameModel.Current.Master.GetCardMaster(card.CardNumber);
				return master.Rarity == rarity;
			});
		}

		public int LotType { get; set; }
		public string Name { get; set; }
		public List<BoxLotLineup> Lineup {get;set;}

		/// <summary>
		/// Json用の文字列を返します。
		/// </summary>
		/// <returns>The json.</returns>
		public override string ToString()
		{
			// The lineup is written as a JSON array of each entry's ToJson output, joined with
			// commas.
			string[] keyValues = new []{
				"\"lot_type\":" + LotType.ToJson(),
				"\"name\":" + Name.ToJson(),
				"\"lineup\":[" + string.Join (",", (from i in Lineup select i.ToJson()).ToArray ()) + "]",
			};
			return "{" + string.Join(",", keyValues) + "}";
		}

		/// <summary>
		/// データ取得用Json
		/// </summary>
		public BoxLotMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		#region ParseBody

		/// <summary>
		/// 文字列をパースして、BoxLotMasterを生成して返します.
		/// </summary>
		/// <returns>生成された BoxLotMaster.</returns>
		/// <param name="json">文字列を含んだJSONデータ.</param>
		public static BoxLotMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		/// <summary>
		/// JSONデータをパースして、BoxLotMasterを生成して返します.
		/// </summary>
		/// <returns>生成された BoxLotMaster.</returns>
		/// <param name="jsonData">JSONデータが格納されたJSONデータ.</param>
		public static BoxLotMaster Parse(JsonData jsonData)
		{
			return jsonData.Create<BoxLotMaster>();
		}
		
		/// <summary>
		/// JSON文字列をパースして、BoxLotMasterリストを生成して返します.
		/// </summary>
		/// <returns>生成された BoxLotMasterリスト.</returns>
		/// <param name="json">JSON文字列.</param>
		public static List<BoxLotMaster> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<BoxLotMaster>>();
		}

		#endregion
	}
}
