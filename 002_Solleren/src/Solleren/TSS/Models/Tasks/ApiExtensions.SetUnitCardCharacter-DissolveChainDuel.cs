/*
 * Wraps callback-style calls on APIInterface as Task objects, one pair of extension methods per
 * remote operation. In each pair, the short overload passes a null progress to the long one, which
 * does all the work. The long overload creates a new cancellation source and a guard delegate that
 * checks it. It turns the optional progress sink into a report delegate, or null. It then builds a
 * Task whose body calls the matching APIInterface method with the caller's arguments, the Task's
 * success callback, ThrowOnError, the guard and the report delegate. The only state shared between
 * Task and call is the cancellation source that each pair creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{

	public static partial class ApiExtensions
	{
		/// <summary>
		/// Passes a null progress to the long overload so the Task is built in one place. The cast
		/// gives the null a fixed type, so the call binds to the overload that takes
		/// IProgress&lt;float&gt; rather than depending on how a bare null would be resolved.
		/// cardId is passed on as given and is not enumerated here.
		/// </summary>
		public static Task<SetUnitCardCharacterResponse> SetUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, IEnumerable<int?> cardId) {
			return api.SetUnitCardCharacterAsync(villageId, unitId, cardId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// Returns the Task without calling the server itself. SetUnitCardCharacter is only invoked
		/// when the Task runs the lambda given to its constructor. Until then, villageId, unitId
		/// and cardId stay captured in the closure, and cardId is read only when the API method
		/// reads it.
		/// </summary>
		public static Task<SetUnitCardCharacterResponse> SetUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, IEnumerable<int?> cardId, Solleren.IteratorTasks.IProgress<float> progress) {
			// Each call gets its own source. Cancelling one returned Task therefore never affects
			// another, even for the same endpoint. The same object is stored in the Task's
			// Cancellation property, which ties the two together.
			var cts = new CancellationTokenSource();
			// The guard is handed to the API method, which decides when to call it. Each call
			// throws only if cts has been cancelled by then. If it never is, the guard returns and
			// the request goes on. Capturing cts instead of a copied token keeps the check tied to
			// the source stored in Cancellation.
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			// A method group cannot be formed on a null receiver, so progress.Report is only bound
			// when a sink exists. Otherwise the API method receives a null report delegate. For
			// example, the short overload always leads to null here.
			var report = progress != null ? (Action<float>)progress.Report : null;

			// The lambda's parameter is the success callback supplied by the Task. It is passed
			// straight through, so whatever the API method hands to it becomes the result of
			// Task<SetUnitCardCharacterResponse>. ThrowOnError is passed as the error handler in
			// every wrapper in this class.
			return new Task<SetUnitCardCharacterResponse>(
				success => api.SetUnitCardCharacter(villageId, unitId, cardId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Same shape as SetUnitCardCharacterAsync, but for the war variant with its own response
		/// type. The typed null makes this overload a thin forwarder with no logic of its own.
		/// </summary>
		public static Task<SetWarUnitCardCharacterResponse> SetWarUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, IEnumerable<int?> cardId) {
			return api.SetWarUnitCardCharacterAsync(villageId, unitId, cardId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// Builds the war-variant Task with its own fresh cancellation source and nullable report
		/// delegate. The three arguments are forwarded unchanged to SetWarUnitCardCharacter only
		/// when the Task body runs.
		/// </summary>
		public static Task<SetWarUnitCardCharacterResponse> SetWarUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, IEnumerable<int?> cardId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<SetWarUnitCardCharacterResponse>(
				success => api.SetWarUnitCardCharacter(villageId, unitId, cardId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards to the progress overload with a typed null, so a caller without a progress sink
		/// gets the same Task construction.
		/// </summary>
		public static Task<SetStrifeUnitCardCharacterResponse> SetStrifeUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, IEnumerable<int?> cardId) {
			return api.SetStrifeUnitCardCharacterAsync(villageId, unitId, cardId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// Follows the same pattern for SetStrifeUnitCardCharacter. cardId is typed
		/// IEnumerable&lt;int?&gt;, so null elements can reach the API method, and nothing here
		/// filters them.
		/// </summary>
		public static Task<SetStrifeUnitCardCharacterResponse> SetStrifeUnitCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, int unitId, IEnumerable<int?> cardId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<SetStrifeUnitCardCharacterResponse>(
				success => api.SetStrifeUnitCardCharacter(villageId, unitId, cardId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Takes villageId as its only request argument and forwards it with a null progress sink.
		/// </summary>
		public static Task<TerritoryToVillageResponse> TerritoryToVillageAsync(this Solleren.TSS.RPC.APIInterface api, int villageId) {
			return api.TerritoryToVillageAsync(villageId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// Wraps TerritoryToVillage. The request data is the single villageId captured by the Task
		/// lambda, alongside the success callback, ThrowOnError, the cancellation guard and the
		/// optional report delegate.
		/// </summary>
		public static Task<TerritoryToVillageResponse> TerritoryToVillageAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<TerritoryToVillageResponse>(
				success => api.TerritoryToVillage(villageId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwarding overload for the war variant of TerritoryToVillage. It has the same single
		/// villageId argument and no progress.
		/// </summary>
		public static Task<WarTerritoryToVillageResponse> WarTerritoryToVillageAsync(this Solleren.TSS.RPC.APIInterface api, int villageId) {
			return api.WarTerritoryToVillageAsync(villageId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<WarTerritoryToVillageResponse> WarTerritoryToVillageAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<WarTerritoryToVillageResponse>(
				success => api.WarTerritoryToVillage(villageId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards to the progress-taking LevelUpTerritoryAsync with a typed null.
		/// </summary>
		public static Task<LevelUpTerritoryResponse> LevelUpTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId) {
			return api.LevelUpTerritoryAsync(villageId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// Creates a fresh cancellation source per call. Its guard throws only once the source
		/// stored in Cancellation is cancelled, and then only when LevelUpTerritory calls it.
		/// </summary>
		public static Task<LevelUpTerritoryResponse> LevelUpTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<LevelUpTerritoryResponse>(
				success => api.LevelUpTerritory(villageId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwarding overload for RemoveTerritoryAsync. Only villageId travels to the API method.
		/// </summary>
		public static Task<RemoveTerritoryResponse> RemoveTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId) {
			return api.RemoveTerritoryAsync(villageId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<RemoveTerritoryResponse> RemoveTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<RemoveTerritoryResponse>(
				success => api.RemoveTerritory(villageId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwarding overload for VillageToTerritoryAsync, with the same villageId-only argument
		/// list as the other territory calls.
		/// </summary>
		public static Task<VillageToTerritoryResponse> VillageToTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId) {
			return api.VillageToTerritoryAsync(villageId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<VillageToTerritoryResponse> VillageToTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<VillageToTerritoryResponse>(
				success => api.VillageToTerritory(villageId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwarding overload for the war variant of VillageToTerritory. It passes a typed null
		/// progress.
		/// </summary>
		public static Task<WarVillageToTerritoryResponse> WarVillageToTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId) {
			return api.WarVillageToTerritoryAsync(villageId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<WarVillageToTerritoryResponse> WarVillageToTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<WarVillageToTerritoryResponse>(
				success => api.WarVillageToTerritory(villageId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards to the progress overload of CancelQueueTerritoryAsync, which wraps
		/// CancelQueueTerritory the same way.
		/// </summary>
		public static Task<CancelQueueTerritoryResponse> CancelQueueTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId) {
			return api.CancelQueueTerritoryAsync(villageId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<CancelQueueTerritoryResponse> CancelQueueTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<CancelQueueTerritoryResponse>(
				success => api.CancelQueueTerritory(villageId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwarding overload for CancelWarQueueTerritoryAsync. It passes a null progress sink so
		/// the report delegate ends up null.
		/// </summary>
		public static Task<CancelWarQueueTerritoryResponse> CancelWarQueueTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId) {
			return api.CancelWarQueueTerritoryAsync(villageId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<CancelWarQueueTerritoryResponse> CancelWarQueueTerritoryAsync(this Solleren.TSS.RPC.APIInterface api, int villageId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<CancelWarQueueTerritoryResponse>(
				success => api.CancelWarQueueTerritory(villageId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Takes no request arguments. The typed null progress is the only value forwarded.
		/// </summary>
		public static Task<GetDungeonResponse> GetDungeonAsync(this Solleren.TSS.RPC.APIInterface api) {
			return api.GetDungeonAsync((Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// Because GetDungeon takes no request data, the Task lambda captures only the callbacks
		/// and the delegates built here.
		/// </summary>
		public static Task<GetDungeonResponse> GetDungeonAsync(this Solleren.TSS.RPC.APIInterface api, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<GetDungeonResponse>(
				success => api.GetDungeon(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards dungeonReportId with a null progress sink.
		/// </summary>
		public static Task<SeeDungeonReportResponse> SeeDungeonReportAsync(this Solleren.TSS.RPC.APIInterface api, int dungeonReportId) {
			return api.SeeDungeonReportAsync(dungeonReportId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<SeeDungeonReportResponse> SeeDungeonReportAsync(this Solleren.TSS.RPC.APIInterface api, int dungeonReportId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<SeeDungeonReportResponse>(
				success => api.SeeDungeonReport(dungeonReportId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwarding overload for HuntDungeonAsync. dungeonId, unitId and huntTimeId are passed to
		/// the long overload in the same order the API method receives them.
		/// </summary>
		public static Task<HuntDungeonResponse> HuntDungeonAsync(this Solleren.TSS.RPC.APIInterface api, int dungeonId, int unitId, int huntTimeId) {
			return api.HuntDungeonAsync(dungeonId, unitId, huntTimeId, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// Captures the three ids for HuntDungeon. They are forwarded unchanged and unchecked, so
		/// any range rules belong to the API method or the server.
		/// </summary>
		public static Task<HuntDungeonResponse> HuntDungeonAsync(this Solleren.TSS.RPC.APIInterface api, int dungeonId, int unitId, int huntTimeId, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<HuntDungeonResponse>(
				success => api.HuntDungeon(dungeonId, unitId, huntTimeId, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Takes no request arguments and forwards a typed null progress.
		/// </summary>
		public static Task<ReduceTimeDungeonHuntResponse> ReduceTimeDungeonHuntAsync(this Solleren.TSS.RPC.APIInterface api) {
			return api.ReduceTimeDungeonHuntAsync((Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<ReduceTimeDungeonHuntResponse> ReduceTimeDungeonHuntAsync(this Solleren.TSS.RPC.APIInterface api, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<ReduceTimeDungeonHuntResponse>(
				success => api.ReduceTimeDungeonHunt(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwarding overload for GetDuelAsync. There is no request data, only the null progress
		/// sink.
		/// </summary>
		public static Task<GetDuelResponse> GetDuelAsync(this Solleren.TSS.RPC.APIInterface api) {
			return api.GetDuelAsync((Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<GetDuelResponse> GetDuelAsync(this Solleren.TSS.RPC.APIInterface api, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<GetDuelResponse>(
				success => api.GetDuel(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards the isChainDuel flag unchanged, together with a null progress.
		/// </summary>
		public static Task<GetDuelCardCharacterResponse> GetDuelCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, bool isChainDuel) {
			return api.GetDuelCardCharacterAsync(isChainDuel, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// isChainDuel is the only request value. Both true and false are passed through as given,
		/// and no branching happens here.
		/// </summary>
		public static Task<GetDuelCardCharacterResponse> GetDuelCardCharacterAsync(this Solleren.TSS.RPC.APIInterface api, bool isChainDuel, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<GetDuelCardCharacterResponse>(
				success => api.GetDuelCardCharacter(isChainDuel, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards a single DuelDeck reference. It is not copied, so changes to the deck before
		/// the Task body runs are seen by RegisterDuel.
		/// </summary>
		public static Task<RegisterDuelResponse> RegisterDuelAsync(this Solleren.TSS.RPC.APIInterface api, Solleren.TSS.RPC.DuelDeck deck) {
			return api.RegisterDuelAsync(deck, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<RegisterDuelResponse> RegisterDuelAsync(this Solleren.TSS.RPC.APIInterface api, Solleren.TSS.RPC.DuelDeck deck, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<RegisterDuelResponse>(
				success => api.RegisterDuel(deck, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwarding overload for DissolveDuelAsync, which takes no request arguments.
		/// </summary>
		public static Task<DissolveDuelResponse> DissolveDuelAsync(this Solleren.TSS.RPC.APIInterface api) {
			return api.DissolveDuelAsync((Solleren.IteratorTasks.IProgress<float>)null);
		}
		public static Task<DissolveDuelResponse> DissolveDuelAsync(this Solleren.TSS.RPC.APIInterface api, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<DissolveDuelResponse>(
				success => api.DissolveDuel(success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards the deck sequence as an IEnumerable. It is neither materialised nor copied
		/// here, so it is enumerated whenever RegisterChainDuel reads it.
		/// </summary>
		public static Task<RegisterChainDuelResponse> RegisterChainDuelAsync(this Solleren.TSS.RPC.APIInterface api, IEnumerable<Solleren.TSS.RPC.DuelDeck> deck) {
			return api.RegisterChainDuelAsync(deck, (Solleren.IteratorTasks.IProgress<float>)null);
		}
		/// <summary>
		/// Builds the Task for RegisterChainDuel. The deck sequence reaches the API method only
		/// when the Task body runs, and an empty sequence is passed through without a check.
		/// </summary>
		public static Task<RegisterChainDuelResponse> RegisterChainDuelAsync(this Solleren.TSS.RPC.APIInterface api, IEnumerable<Solleren.TSS.RPC.DuelDeck> deck, Solleren.IteratorTasks.IProgress<float> progress) {
			var cts = new CancellationTokenSource();
			var throwIfCancellationRequested = (Action) delegate {
				cts.Token.ThrowIfCancellationRequested();
			};
			var report = progress != null ? (Action<float>)progress.Report : null;

			return new Task<RegisterChainDuelResponse>(
				success => api.RegisterChainDuel(deck, success, ThrowOnError, throwIfCancellationRequested, report)
			) { Cancellation = cts };
		}
		/// <summary>
		/// Forwards to the progress-taking DissolveChainDuelAsync overload with a typed null,
		/// following the same pattern as DissolveDuelAsync.
		/// </summary>
		public static Task<DissolveChainDuelResponse> DissolveChainDuelAsync(this Solleren.TSS.RPC.APIInterface api) {
			return api.DissolveChainDuelAsync((Solleren.IteratorTasks.IProgress<float>)null);
		}
	}
}
