/*
 * Represents one box draw as cards that remain in a box. Cards are grouped by rarity through the
 * card master data, and those groups are cached on first access. Every count sums RemainNum, so a
 * box counts as empty once all remaining numbers add up to 0. The draw-button text is built from
 * the cost and from ReamDrawingCardCount. ToString writes the fields as JSON with snake_case keys,
 * and the Parse methods build instances through the LitJson Create extension.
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
	public class BoxLot : IJsonLoadable<BoxLot>
	{
		/// <summary>
		/// Per-rarity caches filled on first read and never reset, so replacing BoxCards later
		/// leaves them holding the earlier filter result.
		/// </summary>
		private List<BoxLotCard> rareCards;
		private List<BoxLotCard> superRareCards;
		private List<BoxLotCard> ultraRareCards;
		private List<BoxLotCard> geruRareCards;
		
		public BoxLot()
		{
		}

		public BoxLot(int lotType, UserPoint cost, int reamLotType, int reamDrawingCardCount, UserPoint reamCost, List<BoxLotCard> boxCards, string imageUrl)
		{
			LotType = lotType;
			Cost = cost;
			ReamLotType = reamLotType;
			ReamDrawingCardCount = reamDrawingCardCount;
			ReamCost = reamCost;
			BoxCards = boxCards;
			ImageUrl = imageUrl;
		}
		
		/// <summary>
		/// BoxLotタイプに対応するBoxLotMasterを返します
		/// </summary>
		/// <returns>BoxLotMaster.</returns>
		public BoxLotMaster Master
		{
			get
			{
				// Looked up again on each read, using the current LotType.
				return GameModel.Current.Master.GetBoxLotMaster(LotType);
			}
		}
		
		/// <summary>
		/// Rーカードのリストを返します.
		/// </summary>
		/// <returns>Rーカードのリスト.</returns>
		public List<BoxLotCard> RareCards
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
		public List<BoxLotCard> SuperRareCards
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
		public List<BoxLotCard> UltraRareCards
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
		public List<BoxLotCard> GeruRareCards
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
				// Counts remaining copies, not entries, through GetBoxCardCount.
				return GetBoxCardCount(BoxCards);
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
		/// ボックスが空の場合はtrue.
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			// True when the remaining numbers of all cards sum to 0, including when BoxCards is
			// empty.
			return CardCount == 0;
		}

		/// <summary>
		/// 渡されたボックスガチャに含まれるカードの数を返します.
		/// </summary>
		/// <returns>渡されたリストに含まれるカードの数.</returns>
		/// <param name="boxCards">ボックスガチャに含まれるカードのリスト.</param>
		public int GetBoxCardCount(List<BoxLotCard> boxCards)
		{
			// Sums RemainNum over the entries; e.g. entries with 3 and 2 remaining give 5.
			return boxCards.Sum(card => card.RemainNum);
		}
		
		/// <summary>
		/// ボックスガチャ内の渡されたレアリティのカード一覧を返す
		/// </summary>
		/// <returns>渡された<see cref="Rarity"/>のカードのみが含まれる<see cref="BoxLotCard"/>のリスト.</returns>
		/// <param name="rarity">絞り込むレアリティ</param>
		private List<BoxLotCard> GetCardsByRarity(Rarity rarity)
		{
			return BoxCards.FindAll(card => {
				// Requires master data for every card number, because the rarity comes from the
				// card master in GameModel.Current.
				var master = GameModel.Current.Master.GetCardMaster(card.CardNumber);
				return master.Rarity == rarity;
			});
		}
		
		/// <summary>
		/// 渡したLotTypeがCPReamガチャであれば、CPReamに表示するコストを返す
		/// </summary>
		/// <returns>通常ガチャ:Cost、CPReamガチャ:ReamCost</returns>
		/// <param name="lotType">LotType.</param>
		public UserPoint CostByLotType(int lotType)
		{
			// LotType is checked before ReamLotType, so when both are equal, Cost is returned.
			if(lotType == LotType)
			{
				return Cost;
			}
			else if(lotType == ReamLotType)
			{
				return ReamCost;
			}
			// A lot type that matches neither gives a newly constructed UserPoint.
			return new UserPoint();
		}
		
		/// <summary>
		/// Costを含めたボックスガチャボタンのテキストを生成する
		/// </summary>
		/// <returns>ボタンテキスト.</returns>
		public string GetDrawButtonText()
		{
			if(IsEmpty())
			{
				return TermDefinition.Instance.SoldOutText;
			}
			
			// Always shows a single draw priced at Cost.Cp.
			return string.Format(TermDefinition.Instance.GoldLotButtonText, 1, Cost.Cp);
		}
		
		/// <summary>
		/// Costを含めたCPReamボックスガチャボタンのテキストを生成する
		/// </summary>
		/// <returns>ボタンテキスト.</returns>
		public string GetReamDrawButtonText()
		{
			if(IsEmpty())
			{
				return TermDefinition.Instance.SoldOutText;
			}
			
			// With no multi-draw count set, the multi-draw button shows a single draw at Cost.Cp;
			// e.g. a count of 10 shows 10 cards at ReamCost.Cp instead.
			if(ReamDrawingCardCount == 0)
			{
				return string.Format(TermDefinition.Instance.CPReamLotButtonText, 1, Cost.Cp);
			}
			
			return string.Format(TermDefinition.Instance.CPReamLotButtonText, ReamDrawingCardCount, ReamCost.Cp);
		}

		public int LotType { get; set; }
		public UserPoint Cost {get;set;}
		public int ReamLotType {get;set;}
		public int ReamDrawingCardCount {get;set;}
		public UserPoint ReamCost {get;set;}
		public List<BoxLotCard> BoxCards {get;set;}
		public string ImageUrl
		{
			get;
			set;
		}
		

		/// <summary>
		/// Json用の文字列を返します。
		/// </summary>
		/// <returns>The json.</returns>
		public override string ToString()
		{
			// Values are serialized with ToJson; the cost objects and each box card become nested
			// JSON, with the cards joined into an array.
			string[] keyValues = new []{
				"\"lot_type\":" + LotType.ToJson(),
				"\"cost\":" + Cost.ToJson(),
				"\"ream_lot_type\":" + ReamLotType.ToJson(),
				"\"ream_drawing_card_count\":" + ReamDrawingCardCount.ToJson(),
				"\"ream_cost\":" + ReamCost.ToJson(),
				"\"box_cards\":[" + string.Join (",", (from i in BoxCards select i.ToJson()).ToArray ()) + "]",
				"\"image_url\":" + ImageUrl.ToJson(),
			};
			return "{" + string.Join(",", keyValues) + "}";
		}

		/// <summary>
		/// データ取得用Json
		/// </summary>
		public BoxLot LoadJson(JsonData json)
		{
			return Parse(json);
		}

		#region ParseBody

		/// <summary>
		/// 文字列をパースして、BoxLotを生成して返します.
		/// </summary>
		/// <returns>生成された BoxLot.</returns>
		/// <param name="json">文字列を含んだJSONデータ.</param>
		public static BoxLot Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		/// <summary>
		/// JSONデータをパースして、BoxLotを生成して返します.
		/// </summary>
		/// <returns>生成された BoxLot.</returns>
		/// <param name="jsonData">JSONデータが格納されたJSONデータ.</param>
		public static BoxLot Parse(JsonData jsonData)
		{
			return jsonData.Create<BoxLot>();
		}
		
		/// <summary>
		/// JSON文字列をパースして、BoxLotリストを生成して返します.
		/// </summary>
		/// <returns>生成された BoxLotリスト.</returns>
		/// <param name="json">JSON文字列.</param>
		public static List<BoxLot> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<BoxLot>>();
		}

		#endregion
	}
}
