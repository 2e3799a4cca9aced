using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using LitJson.Solleren;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// The master data of the world: each master is got through its API call into a cache kept on
	/// storage per world and master, which is read again only when the world's master version for
	/// it changes. GameModel replaces the whole object on logout.
	/// </summary>
	public class MasterData
	{
		private readonly GameModel _game;

		/// <summary>
		/// Load tasks handed to the scheduler by an Await call; LoadMasters only waits for these.
		/// </summary>
		private readonly HashSet<Task> _scheduled = new HashSet<Task>();

		private Task _loadMastersTask;

		public MasterData(GameModel game)
		{
			_game = game;

			Cards = CreateCache("CardCharacterMaster",
				() => _game.Api.GetCardCharacterMasterAsync(null).Select(r => r.CardCharacterMst),
				new JsonListSerializer<CardCharacterMaster>(CardCharacterMaster.ParseList));
			Abilities = CreateCache("CardAbilityMaster",
				() => _game.Api.GetCardAbilityMasterAsync().Select(r => r.CardAbilityMst),
				new JsonListSerializer<CardAbilityMaster>(CardAbilityMaster.ParseList));
			NpcCards = CreateCache("NPCCardCharacterMaster",
				() => _game.Api.GetNPCCardCharacterMasterAsync(null).Select(r => r.NpcCardCharacterMst),
				new JsonListSerializer<NPCCardCharacterMaster>(NPCCardCharacterMaster.ParseList));
			Facilities = CreateCache("FacilityMaster",
				() => _game.Api.GetFacilityMasterAsync(null).Select(r => r.FacilityMst),
				new JsonListSerializer<FacilityMaster>(FacilityMaster.ParseList));
			Skills = CreateCache("SkillMaster",
				() => _game.Api.GetSkillMasterAsync(null).Select(r => r.SkillMst),
				new JsonListSerializer<SkillMaster>(SkillMaster.ParseList));
			SkillExclusions = CreateCache("SkillExclusionMaster",
				() => _game.Api.GetSkillExclusionMasterAsync().Select(r => r.SkillExclusionMst),
				new JsonListSerializer<SkillExclusionMaster>(SkillExclusionMaster.ParseList));
			MapTiles = CreateCache("MapTileMaster",
				() => _game.Api.GetMapTileMasterAsync().Select(r => r.MapTileMst),
				new JsonListSerializer<MapTileMaster>(s => JsonMapper.ToObject(s).Create((List<MapTileMaster>)null)));
			ChargeItems = CreateCache("ChargeItemMaster",
				() => _game.Api.GetChargeItemMasterAsync().Select(r => r.ChargeItemMst),
				new JsonListSerializer<ChargeItemMaster>(ChargeItemMaster.ParseList));
			BoxLots = CreateCache("BoxLotMaster",
				() => _game.Api.GetBoxLotMasterAsync().Select(r => r.BoxLotMst),
				new BoxLotMasterSerializer());
			UnitUnlockMessages = CreateCache("UnitUnlockMaster",
				() => _game.Api.GetUnitUnlockMasterAsync().Select(r => r.UnitUnlockMaster),
				new JsonListSerializer<UnitUnlockMaster>(UnitUnlockMaster.ParseList));
			WarTactics = CreateCache("WarTacticsMaster",
				() => _game.Api.GetWarTacticsMasterAsync().Select(r => r.WarTacticsMaster),
				new JsonListSerializer<WarTacticsMaster>(WarTacticsMaster.ParseList));
			StrifeTactics = CreateCache("StrifeTacticsMaster",
				() => _game.Api.GetStrifeTacticsMasterAsync().Select(r => r.StrifeTacticsMaster),
				new JsonListSerializer<WarTacticsMaster>(WarTacticsMaster.ParseList));
			SmallMasters = CreateCache("SmallMasters",
				() => _game.Api.GetSmallMastersAsync().Select(r => r.SmallMasters),
				new JsonRecordSerializer<SmallMasters>(Solleren.TSS.RPC.SmallMasters.Parse));
		}

		private Cache<T> CreateCache<T>(string cacheId, Func<Task<T>> loader, IToStringSerializer<T> serializer)
		{
			return new WritableCache<T>(new WritableCacheLoader<T>(
				() => _game.IsStorageCacheUsed ? _game.DataPath : null, _game.GetWorldId, () => cacheId, loader, serializer));
		}

		#region Versions

		/// <summary>
		/// The world's master versions; a master whose version is null is loaded every time.
		/// </summary>
		public MasterVersion Versions { get; set; }

		/// <summary>Version of the world map outline (the login's tile version).</summary>
		public string MapVersion { get; set; }

		/// <summary>Version of the war map outline.</summary>
		public string WarMapVersion { get; set; }

		/// <summary>Version of the strife map outline.</summary>
		public string StrifeTileVersion { get; set; }

		private string Version(Func<MasterVersion, string> select)
		{
			return Versions == null ? null : select(Versions);
		}

		#endregion

		#region Caches

		public Cache<List<CardCharacterMaster>> Cards { get; private set; }
		public Cache<List<CardAbilityMaster>> Abilities { get; private set; }
		public Cache<List<NPCCardCharacterMaster>> NpcCards { get; private set; }
		public Cache<List<FacilityMaster>> Facilities { get; private set; }
		public Cache<List<SkillMaster>> Skills { get; private set; }
		public Cache<List<SkillExclusionMaster>> SkillExclusions { get; private set; }
		public Cache<List<MapTileMaster>> MapTiles { get; private set; }
		public Cache<List<ChargeItemMaster>> ChargeItems { get; private set; }
		public Cache<List<BoxLotMaster>> BoxLots { get; private set; }
		public Cache<List<UnitUnlockMaster>> UnitUnlockMessages { get; private set; }
		public Cache<List<WarTacticsMaster>> WarTactics { get; private set; }
		public Cache<List<WarTacticsMaster>> StrifeTactics { get; private set; }
		public Cache<SmallMasters> SmallMasters { get; private set; }

		public List<int> RequireFameForVillageMaster
		{
			get { return SmallMasters.Data.RequireFameForVillageMaster; }
		}

		public List<CombatPowerRankMaster> CombatPowerRanks
		{
			get { return SmallMasters.Data.CombatPowerRankMaster; }
		}

		public List<UnionCostMaster> UnionCosts
		{
			get { return SmallMasters.Data.UnionCostMaster; }
		}

		#endregion

		#region Loading

		/// <summary>
		/// Each master with the task that loads it for the current version. Calling this starts
		/// nothing: a task is run by whoever runs the task it is returned in.
		/// </summary>
		private List<Task> LoadEach()
		{
			return new List<Task>
			{
				SmallMasters.Load(Version(v => v.SmallMastersVersion)),
				Cards.Load(Version(v => v.CardVersion)),
				Abilities.Load(Version(v => v.CardAbilityVersion)),
				NpcCards.Load(Version(v => v.CardVersion)),
				Facilities.Load(Version(v => v.FacilityVersion)),
				Skills.Load(Version(v => v.SkillVersion)),
				SkillExclusions.Load(Version(v => v.SkillExclusionVersion)),
				MapTiles.Load(Version(v => v.MapTileVersion)),
				ChargeItems.Load(Version(v => v.ChargeItemVersion)),
				BoxLots.Load(Version(v => v.BoxLotVersion)),
				UnitUnlockMessages.Load(Version(v => v.UnitUnlockVersion)),
				WarTactics.Load(Version(v => v.WarTacticsVersion)),
				StrifeTactics.Load(Version(v => v.StrifeTacticsVersion)),
			};
		}

		/// <summary>
		/// Loads every master of the current versions, one after the other; masters already held
		/// for their version are not asked for again. The first error ends the task with it.
		/// </summary>
		public Task LoadMasters()
		{
			_loadMastersTask = new Task(RunInTurn(LoadEach()));
			return _loadMastersTask;
		}

		private IEnumerator RunInTurn(List<Task> tasks)
		{
			foreach (var task in tasks)
			{
				// A load that something else runs already is only waited for.
				if (_scheduled.Contains(task) || task.Status != TaskStatus.Initialized)
				{
					while (!task.IsDone) yield return null;
				}
				else
				{
					while (!task.IsDone)
					{
						if (task.MoveNext())
						{
							yield return task.Current;
						}
						else if (!task.IsDone)
						{
							yield return null;
						}
					}
				}

				if (task.Error != null)
				{
					ExceptionDispatchInfo.Capture(task.Error).Throw();
				}
			}
		}

		/// <summary>
		/// A task that completes once the cache holds the current version. A load that LoadMasters
		/// is running is shared; one that nothing runs yet is handed to the scheduler.
		/// </summary>
		private Task Await<T>(Cache<T> cache, Func<MasterVersion, string> version)
		{
			var task = cache.Load(Version(version));
			var loadingAll = _loadMastersTask != null && !_loadMastersTask.IsDone;
			if (!task.IsDone && !loadingAll && _scheduled.Add(task))
			{
				_game.StartTask(task);
			}
			return task;
		}

		public Task AwaitSmallMasters() { return Await(SmallMasters, v => v.SmallMastersVersion); }
		public Task AwaitMapTiles() { return Await(MapTiles, v => v.MapTileVersion); }
		public Task AwaitChargeItems() { return Await(ChargeItems, v => v.ChargeItemVersion); }
		public Task AwaitFacilities() { return Await(Facilities, v => v.FacilityVersion); }
		public Task AwaitUnitUnlockMessages() { return Await(UnitUnlockMessages, v => v.UnitUnlockVersion); }

		#endregion

		#region Lookups

		public CardCharacterMaster GetCardMaster(int cardNumber)
		{
			return Cards.Data.Find(x => x.CardNumber == cardNumber);
		}

		public CardCharacterMaster GetCardMaster(CardCharacter card)
		{
			return GetCardMaster(card.CardNumber);
		}

		public NPCCardCharacterMaster GetNPCCardMaster(int cardNumber)
		{
			return NpcCards.Data.Find(x => x.CardNumber == cardNumber);
		}

		public CardAbilityMaster GetAbilityMaster(int abilityId)
		{
			return Abilities.Data.Find(x => x.AbilityId == abilityId);
		}

		public SkillMaster GetSkillMaster(int skillId)
		{
			return Skills.Data.Find(x => x.SkillId == skillId);
		}

		/// <summary>
		/// The exclusion groups the skill belongs to.
		/// </summary>
		public List<SkillExclusionMaster> GetSkillExclusionMasters(int skillId)
		{
			return SkillExclusions.Data.FindAll(x => x.SkillId == skillId);
		}

		public FacilityMaster GetFacilityMaster(int facilityId)
		{
			return Facilities.Data.Find(x => x.FacilityId == facilityId);
		}

		public ChargeItemMaster GetChargeMaster(ChargeItemMaster.ItemId itemId)
		{
			return ChargeItems.Data.Find(x => x.ChargeItemId == (int)itemId);
		}

		public BoxLotMaster GetBoxLotMaster(int lotType)
		{
			return BoxLots.Data.Find(x => x.LotType == lotType);
		}

		public MapTileMaster GetMaptileMaster(int mapTileInfoId)
		{
			return MapTiles.Data.Find(x => x.MapTileInfoId == mapTileInfoId);
		}

		public WarTacticsMaster GetWarTacticsMaster(int tacticsId)
		{
			return WarTactics.Data.Find(x => x.TacticsId == tacticsId);
		}

		public WarTacticsMaster GetStrifeTacticsMaster(int tacticsId)
		{
			return StrifeTactics.Data.Find(x => x.TacticsId == tacticsId);
		}

		/// <summary>
		/// The territory levels in order: index 0 is level 1.
		/// </summary>
		public List<TerritoryLevelMaster> GetTerritoryLevelMasters()
		{
			return SmallMasters.Data.TerritoryLevelMaster;
		}

		/// <summary>
		/// The master of a territory level, or null past the last level.
		/// </summary>
		public TerritoryLevelMaster GetTerritoryLevelMaster(int level)
		{
			return GetTerritoryLevelMasters().ElementAtOrDefault(level - 1);
		}

		/// <summary>
		/// The rank of a combat power: the number of ranks whose NextCombatPower it has reached,
		/// from 0 up to CombatPowerRanks.Count.
		/// </summary>
		public int GetCombatPowerRank(int combatPower)
		{
			var rank = 0;
			foreach (var master in CombatPowerRanks)
			{
				if (master == null || combatPower < master.NextCombatPower)
				{
					break;
				}
				rank++;
			}
			return rank;
		}

		public CardRarityMaster GetRarityMaster(CardCharacterMaster card)
		{
			return SmallMasters.Data.CardRarityMaster.Find(x => x.Rarity == card.Rarity);
		}

		/// <summary>
		/// The voices matching the card and category; a null argument matches any.
		/// </summary>
		public List<VoiceMaster> GetVoiceInfoList(int? cardNumber, int? categoryId)
		{
			return SmallMasters.Data.VoiceMaster.FindAll(x =>
				(cardNumber == null || x.CardNumber == cardNumber.Value) &&
				(categoryId == null || x.CategoryId == categoryId.Value));
		}

		/// <summary>
		/// The element this element is weak against.
		/// </summary>
		public Element GetWeakElement(Element element)
		{
			var compatibility = SmallMasters.Data.ElementCompatibilityMaster.Find(x => x.Element == element);
			return compatibility == null ? Element.None : compatibility.WeakElement;
		}

		/// <summary>
		/// The element that is weak against this element.
		/// </summary>
		public Element GetAdvantageElement(Element element)
		{
			var compatibility = SmallMasters.Data.ElementCompatibilityMaster.Find(x => x.WeakElement == element);
			return compatibility == null ? Element.None : compatibility.Element;
		}

		/// <summary>
		/// Advice texts are not served by any master call; the callback gets null, which the
		/// advice model takes as "no such advice".
		/// </summary>
		public void GetAdviceMaster(string key, Action<AdviceMaster> callback)
		{
			callback(null);
		}

		#endregion

		#region Map outlines and facilities

		public void InitWorldMapOutline(int mapSize)
		{
			_game.WorldMap.Initialize(CreateOutline(mapSize, "MapOutline", () => MapVersion,
				(ix, iy) => _game.Api.GetMapOutlineAsync(ix, iy).Select(r => r.MapTileInfoId)));
		}

		public void InitWarMapOutline(int mapSize)
		{
			_game.WarMap.Initialize(CreateOutline(mapSize, "WarMapOutline", () => WarMapVersion,
				(ix, iy) => _game.Api.GetWarMapOutlineAsync(ix, iy).Select(r => r.WarMapTileInfoId)));
		}

		public void InitStrifeMapOutline(int mapSize)
		{
			_game.StrifeMap.Initialize(CreateOutline(mapSize, "StrifeMapOutline", () => StrifeTileVersion,
				(ix, iy) => _game.Api.GetStrifeMapOutlineAsync(ix, iy).Select(r => r.StrifeMapTileInfoId)));
		}

		/// <summary>
		/// An outline whose panels are cached on storage under the map's tile version. Nothing
		/// else runs a panel's load, so it is handed to the scheduler here.
		/// </summary>
		private MapOutline CreateOutline(int mapSize, string name, Func<string> version, Func<int, int, Task<string>> loader)
		{
			return new MapOutline(mapSize, (ix, iy) =>
			{
				var cache = new Cache<ushort[]>(new MapOutlinePanelLoader(
					() => _game.IsStorageCacheUsed ? _game.DataPath : null, _game.GetWorldId,
					name + "_" + ix + "_" + iy, () => loader(ix, iy)));
				var task = cache.Load(version());
				if (!task.IsDone)
				{
					_game.StartTask(task);
				}
				return task;
			});
		}

		/// <summary>
		/// Works out, for every facility master, whether it can be built in each village.
		/// </summary>
		public void UpdateCanBuildFacility(List<Village> villages)
		{
			foreach (var facility in Facilities.Data)
			{
				facility.UpdateCanBuild(villages);
			}
		}

		#endregion
	}
}
