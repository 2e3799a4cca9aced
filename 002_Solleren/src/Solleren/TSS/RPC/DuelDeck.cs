/*
 * Holds a duel deck as a list of nullable card id slots plus a formation id. A null slot is an
 * empty position, so clearing and emptiness checks keep the list length, while card lookups skip
 * empty slots or return null for them. Equality and hashing compare slots in order together with
 * the formation. PrevFormationID is a snapshot that SetPrevFormation takes and IsChangeFormation
 * compares against. ToString writes the deck as JSON text, and the static Parse methods read it
 * back through LitJson.
 */
using Solleren.Extensions;
using Solleren.TSS.Models;
using LitJson.Solleren;
using System;
using System.Linq;

using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
	public class DuelDeck : IJsonLoadable<DuelDeck>
	{
		public DuelDeck()
		{
		}
		public DuelDeck(List<int?> cardId, int formationId)
		{
			this.CardId = cardId;
			this.FormationId = formationId;
		}

		/// <summary>
		/// 直前のフォーメーションID
		/// </summary>
		public int PrevFormationID { get; private set; }

		#region Equals
		/// <summary>
		/// ハッシュ値
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the list contents slot by slot, so decks that are Equals by sequence
			// hash the same.
			int cardIdHash = 0;
			if (CardId != null)
				foreach (int? c in CardId)
					cardIdHash = unchecked(cardIdHash * 31 + (c.HasValue ? c.Value : 0));
			return cardIdHash ^ FormationId;
		}

		/// <summary>
		/// 比較
		/// </summary>
		public override bool Equals(object obj)
		{
			return Equals(obj as DuelDeck);
		}

		/// <summary>
		/// 比較
		/// </summary>
		public bool Equals(DuelDeck deck)
		{
			// A null CardId and an empty list are not equal here, and slot order matters: [1,null]
			// differs from [null,1].
			return deck != null
				&& ((CardId == null && deck.CardId == null)
					|| (CardId != null && deck.CardId != null && CardId.SequenceEqual(deck.CardId)))
				&& FormationId == deck.FormationId;
		}
		#endregion

		#region public method

		/// <summary>
		/// クローン
		/// </summary>
		public DuelDeck Clone()
		{
			// CardId.Clone is an extension from Solleren.Extensions; PrevFormationID is not
			// carried over, so the clone starts at 0.
			return new DuelDeck(
				CardId.Clone(),
				FormationId);
		}

		/// <summary>
		/// クリア
		/// </summary>
		public void Clear()
		{
			// Keeps the list length and nulls each slot, so IsEmpty is true afterwards;
			// PrevFormationID is left as is, so IsChangeFormation then reports any difference from
			// 0.
			if (CardId != null)
			{
				for (int i = 0; i < CardId.Count; ++i)
					CardId[i] = null;
			}
			FormationId = 0;
		}

		/// <summary>
		/// 空判定
		/// </summary>
		public bool IsEmpty()
		{
			return CardId == null
				|| CardId.Count == 0
				|| CardId.All(c => !c.HasValue);
		}

		/// <summary>
		/// カードを取得
		/// </summary>
		public CardCharacter GetCardCharacter(CardSet cardSet, int index)
		{
			// Returns null for a null list, an index past the end or an empty slot; otherwise
			// returns whatever cardSet.GetById gives back.
			return CardId != null && index < CardId.Count && CardId[index].HasValue
				? cardSet.GetById(CardId[index].Value)
				: null;
		}
		public IEnumerable<CardCharacter> GetDeckCards(CardSet cardSet)
		{
			if (CardId != null)
			{
				// This is a deferred LINQ query: slots are read only when the result is
				// enumerated, so later edits to CardId show up in it.
				return CardId.Where(c => c.HasValue).Select(c => cardSet.GetById(c.Value));
			}
			else
			{
				return new List<CardCharacter>();
			}
		}

		/// <summary>
		/// 戦闘力の合計を取得する
		/// </summary>
		public int GetTotalCombatPower(CardSet cardSet)
		{
			// Cards that GetById returned as null count as 0, so powers 120, null and 80 sum to
			// 200.
			return Utility.Sum(GetDeckCards(cardSet), c => (c != null ? c.GetCombatPower(true) : 0));
		}

		/// <summary>
		/// フォーメーションIDを変更
		/// </summary>
		public void ChangeFormationID(DuelModel.FormationType formationType)
		{
			FormationId = (int)formationType;
		}

		/// <summary>
		/// ランフォーメーションかを取得
		/// </summary>
		public bool IsRunFormation()
		{
			return GameModel.Current.Duel.IsRunFormation(this.FormationId);
		}

		/// <summary>
		/// フォーメーションが変更されているか
		/// </summary>
		public bool IsChangeFormation()
		{
			// Stays true from a ChangeFormationID call until the next SetPrevFormation; for
			// example, a snapshot of 2 followed by FormationId 5 gives true.
			return FormationId != PrevFormationID;
		}

		/// <summary>
		/// 前のフォーメーション保存
		/// </summary>
		public void SetPrevFormation()
		{
			PrevFormationID = FormationId;
		}
		#endregion

		public List<int?> CardId { get; set; }
		public int FormationId { get; set; }

		public override string ToString()
		{
			string[] fields = new string[] {
"\"card_id\":" + (CardId != null ? "[" + string.Join(",", CardId.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
"\"formation_id\":" + FormationId.ToJson(),
};
			return "{" + string.Join(",", fields) + "}";
        }
		public DuelDeck LoadJson(JsonData json)
		{
			return DuelDeck.Parse(json);
		}
		public static DuelDeck Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DuelDeck Parse(JsonData jsonData)
		{
			// The typed null argument tells Create which type to build.
			return jsonData.Create((DuelDeck)null);
		}
		public static List<DuelDeck> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<DuelDeck>)null);
		}
	}
}
