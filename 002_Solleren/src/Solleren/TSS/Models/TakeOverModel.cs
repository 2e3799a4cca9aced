using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 引き継ぎ (account take-over): a player registering in a new world picks a played world as
	/// the main one (SelectWorldId), then, world by world through the other played worlds (the sub
	/// worlds), the cards to carry over.
	/// </summary>
	public class TakeOverModel : ModelBase
	{
		private List<TakingOverWorldInfo> _takingOverWorld = new List<TakingOverWorldInfo>();
		private int _selectWorldId;
		private int _subWorldIndex;

		public TakeOverModel(GameModel game) : base(game)
		{
			Init();
		}

		/// <summary>
		/// Forgets everything of an earlier take-over.
		/// </summary>
		public void Init()
		{
			_takingOverWorld = new List<TakingOverWorldInfo>();
			_selectWorldId = 0;
			_subWorldIndex = 0;
			Cp = 0;
			TakingOverCardNum = 0;
			TakingOverItems = null;
			SubWorldCards = new List<TakingOverSubWorldCards>();
			SubWorldCardCharacterCache = new Dictionary<int, List<CardCharacter>>();
		}

		/// <summary>
		/// CP carried over.
		/// </summary>
		public int Cp { get; private set; }

		/// <summary>
		/// How many cards each sub world may carry over.
		/// </summary>
		public int TakingOverCardNum { get; private set; }

		/// <summary>
		/// Items carried over; null until the worlds are got.
		/// </summary>
		public List<TakingOverWorldItem> TakingOverItems { get; private set; }

		/// <summary>
		/// The cards chosen in each sub world, in the order the worlds were done.
		/// </summary>
		public List<TakingOverSubWorldCards> SubWorldCards { get; private set; }

		/// <summary>
		/// The cards of each sub world got so far, by world id.
		/// </summary>
		public Dictionary<int, List<CardCharacter>> SubWorldCardCharacterCache { get; private set; }

		/// <summary>
		/// The main world. Choosing it starts the card choice over at the first sub world.
		/// </summary>
		public int SelectWorldId
		{
			get { return _selectWorldId; }
			set
			{
				_selectWorldId = value;
				_subWorldIndex = 0;
				SubWorldCards = new List<TakingOverSubWorldCards>();
			}
		}

		/// <summary>
		/// Gets the worlds that can be taken over into the world and keeps them.
		/// </summary>
		public Task<GetTakingOverWorldResponse> GetTakingWorld(string loginToken, int worldId)
		{
			var task = Game.Api.GetTakingOverWorldAsync(loginToken, worldId)
				.OnComplete(t =>
				{
					if (t.Error != null)
					{
						return;
					}
					_takingOverWorld = t.Result.TakingOverWorld ?? new List<TakingOverWorldInfo>();
					Cp = t.Result.Cp;
					TakingOverItems = t.Result.TakingOverItems;
					TakingOverCardNum = t.Result.TakingOverCardNum;
				});
			Game.StartTask(task);
			return task;
		}

		public TakingOverWorldInfo GetTakingOverWorldInfo(int worldId)
		{
			return _takingOverWorld.Find(x => x.WorldId == worldId);
		}

		/// <summary>
		/// Whether the world is a played world of the take-over.
		/// </summary>
		public bool ExistTakeOverWorld(int worldId)
		{
			return _takingOverWorld.Any(x => x.WorldId == worldId && x.RegistFlg);
		}

		/// <summary>
		/// Whether only one world has been played, so it is the main world and there is no sub
		/// world.
		/// </summary>
		public bool IsPlayTakeOverWorldSingle()
		{
			return _takingOverWorld.Count(x => x.RegistFlg) == 1;
		}

		private List<TakingOverWorldInfo> GetSubWorlds()
		{
			return _takingOverWorld.FindAll(x => x.RegistFlg && x.WorldId != _selectWorldId);
		}

		/// <summary>
		/// The sub world whose cards are being chosen; null when there is none.
		/// </summary>
		public TakingOverWorldInfo GetSubWorld()
		{
			return GetSubWorlds().ElementAtOrDefault(_subWorldIndex);
		}

		public bool IsNextSubWorld()
		{
			return _subWorldIndex + 1 < GetSubWorlds().Count;
		}

		public void ForwardSubWorld()
		{
			if (IsNextSubWorld())
			{
				_subWorldIndex++;
			}
		}

		/// <summary>
		/// Goes back to the previous sub world; false at the first one.
		/// </summary>
		public bool BackSubWorld()
		{
			if (_subWorldIndex == 0)
			{
				return false;
			}
			_subWorldIndex--;
			return true;
		}

		/// <summary>
		/// The cards chosen in the sub world; null before any choice.
		/// </summary>
		public List<int> GetSubWorldCardIds(int worldId)
		{
			var cards = SubWorldCards.Find(x => x.WorldId == worldId);
			return cards == null ? null : cards.CardId;
		}

		public void SetSubWorldCards(int worldId, List<int> cardIds)
		{
			SubWorldCards.RemoveAll(x => x.WorldId == worldId);
			SubWorldCards.Add(new TakingOverSubWorldCards { WorldId = worldId, CardId = cardIds });
		}

		/// <summary>
		/// Gets the cards of a sub world, once, puts them into the card model (the deck view chooses
		/// among them) and hands them to the callback.
		/// </summary>
		public void getSubWorldCardCharacter(string loginToken, int worldId, Action<List<CardCharacter>> callback)
		{
			List<CardCharacter> cards;
			if (SubWorldCardCharacterCache.TryGetValue(worldId, out cards))
			{
				Game.Card.Cards.Init(cards);
				callback(cards);
				return;
			}
			Game.StartTask(Game.Api.GetSubWorldCardCharacterAsync(loginToken, worldId)
				.OnComplete(t =>
				{
					if (t.Error != null)
					{
						return;
					}
					SubWorldCardCharacterCache[worldId] = t.Result.Card;
					Game.Card.Cards.Init(t.Result.Card);
					callback(t.Result.Card);
				}));
		}

		/// <summary>
		/// The names of the protected cards that are not among the chosen ones, one a line; empty
		/// when there is none.
		/// </summary>
		public string GetImportantCardsMessage(IEnumerable<int> cardIds, List<CardCharacter> cards)
		{
			var chosen = new HashSet<int>(cardIds);
			var names = cards
				.Where(x => x.ProtectFlg && !chosen.Contains(x.CardId))
				.Select(x => Game.Master.GetCardMaster(x.CardNumber).CharacterName)
				.ToArray();
			return string.Join("\n", names);
		}
	}
}
