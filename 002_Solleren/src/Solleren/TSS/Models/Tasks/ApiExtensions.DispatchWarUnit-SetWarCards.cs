/*
 * Wraps callback-style APIInterface calls as Solleren.IteratorTasks Task<T> objects, one extension
 * method pair per remote call. Every short overload forwards to its full overload with a null
 * progress. The full overload creates a fresh CancellationTokenSource, a closure that checks that
 * source's token, and an optional float progress reporter. It then builds a Task whose body passes
 * the task's success callback, an RpcoderErrorHandler around ThrowOnError, the check and the
 * reporter to the matching api method, and attaches the source as the task's Cancellation. No
 * static state is kept, so each task owns its own source.
 */
using System;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using UnityEngine;

namespace Solleren.TSS.Models.Tasks
{
	public static partial class ApiExtensions
	{
		/// <summary>
		/// Unlike the other calls here, only the progress-taking form is declared for this call, so
		/// callers without a reporter must pass null themselves. The unit id, move type and target
		/// coordinates are captured by the task body and handed to api.DispatchWarUnit unchanged,
		/// with no range or validity check at this layer.
		/// </summary>
		public static Task<DispatchWarUnitResponse> DispatchWarUnitAsync (this APIInterface api, int unitId, int moveType, int targetX, int targetY, Solleren.IteratorTasks.IProgress<float> progress)
		{
			// A new source per call means cancelling one returned task never affects another task
			// built by this class, even for the same api instance and arguments.
			var cts = new CancellationTokenSource ();
			// The lambda reads cts.Token each time it is invoked rather than capturing a token
			// value once. A cancel requested after the task is built is therefore seen at the api
			// method's next check, not only at creation.
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			// The cast gives the conditional expression a delegate type, because a bare method
			// group such as progress.Report has no type of its own and would not compile in one
			// branch. When progress is null, report is null and the api method receives no
			// reporter.
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			// The Task constructor supplies the success callback that the api method calls with
			// the response to complete the task. Failures go through the RpcoderErrorHandler built
			// from ThrowOnError. The object initializer sets Cancellation to the same cts that the
			// check closure reads, so cancelling through the task and the api's cancellation check
			// stay linked.
			return new Task<DispatchWarUnitResponse> (success => api.DispatchWarUnit (unitId, moveType, targetX, targetY, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Convenience form with no progress reporting. It adds no behaviour beyond choosing null
		/// for the reporter.
		/// </summary>
		public static Task<DispatchStrifeUnitResponse> DispatchStrifeUnitAsync (this APIInterface api, int unitId, int moveType, int targetX, int targetY)
		{
			// The explicit cast pins the null to the Solleren.IteratorTasks progress type, so the
			// call binds to the six-argument overload below.
			return DispatchStrifeUnitAsync (api, unitId, moveType, targetX, targetY, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Same construction as the war-unit dispatch, but it targets api.DispatchStrifeUnit and
		/// completes with a DispatchStrifeUnitResponse. All four integers are passed through
		/// unchanged.
		/// </summary>
		public static Task<DispatchStrifeUnitResponse> DispatchStrifeUnitAsync (this APIInterface api, int unitId, int moveType, int targetX, int targetY, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<DispatchStrifeUnitResponse> (success => api.DispatchStrifeUnit (unitId, moveType, targetX, targetY, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the troop-status query for a village and map coordinate, with progress
		/// reporting off.
		/// </summary>
		public static Task<GetUnitTroopStatusResponse> GetUnitTroopStatusAsync (this APIInterface api, int villageId, int targetX, int targetY)
		{
			return GetUnitTroopStatusAsync (api, villageId, targetX, targetY, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Builds a task around api.GetUnitTroopStatus. The village id and coordinates are
		/// forwarded as given, so a caller that needs several positions creates one task per
		/// coordinate.
		/// </summary>
		public static Task<GetUnitTroopStatusResponse> GetUnitTroopStatusAsync (this APIInterface api, int villageId, int targetX, int targetY, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<GetUnitTroopStatusResponse> (success => api.GetUnitTroopStatus (villageId, targetX, targetY, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the war-variant troop-status query, passing a null reporter.
		/// </summary>
		public static Task<GetWarUnitTroopStatusResponse> GetWarUnitTroopStatusAsync (this APIInterface api, int villageId, int targetX, int targetY)
		{
			return GetWarUnitTroopStatusAsync (api, villageId, targetX, targetY, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Mirrors GetUnitTroopStatusAsync exactly except for the api method called and the
		/// response type, GetWarUnitTroopStatusResponse.
		/// </summary>
		public static Task<GetWarUnitTroopStatusResponse> GetWarUnitTroopStatusAsync (this APIInterface api, int villageId, int targetX, int targetY, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<GetWarUnitTroopStatusResponse> (success => api.GetWarUnitTroopStatus (villageId, targetX, targetY, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the strife-variant troop-status query, with no progress.
		/// </summary>
		public static Task<GetStrifeUnitTroopStatusResponse> GetStrifeUnitTroopStatusAsync (this APIInterface api, int villageId, int targetX, int targetY)
		{
			return GetStrifeUnitTroopStatusAsync (api, villageId, targetX, targetY, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Same pattern bound to api.GetStrifeUnitTroopStatus. Its source and closure are
		/// independent of those of the war and plain variants.
		/// </summary>
		public static Task<GetStrifeUnitTroopStatusResponse> GetStrifeUnitTroopStatusAsync (this APIInterface api, int villageId, int targetX, int targetY, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<GetStrifeUnitTroopStatusResponse> (success => api.GetStrifeUnitTroopStatus (villageId, targetX, targetY, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form taking only the queue id.
		/// </summary>
		public static Task<CancelQueueBattleResponse> CancelQueueBattleAsync (this APIInterface api, int queueId)
		{
			return CancelQueueBattleAsync (api, queueId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Wraps api.CancelQueueBattle. Cancelling this returned task only stops waiting through
		/// its own token check. It is separate from the queued battle cancellation that the request
		/// itself asks for.
		/// </summary>
		public static Task<CancelQueueBattleResponse> CancelQueueBattleAsync (this APIInterface api, int queueId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<CancelQueueBattleResponse> (success => api.CancelQueueBattle (queueId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form for the war queue variant.
		/// </summary>
		public static Task<CancelWarQueueBattleResponse> CancelWarQueueBattleAsync (this APIInterface api, int queueId)
		{
			return CancelWarQueueBattleAsync (api, queueId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Identical to CancelQueueBattleAsync apart from the target api method and the
		/// CancelWarQueueBattleResponse result.
		/// </summary>
		public static Task<CancelWarQueueBattleResponse> CancelWarQueueBattleAsync (this APIInterface api, int queueId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<CancelWarQueueBattleResponse> (success => api.CancelWarQueueBattle (queueId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form for the strife queue variant.
		/// </summary>
		public static Task<CancelStrifeQueueBattleResponse> CancelStrifeQueueBattleAsync (this APIInterface api, int queueId)
		{
			return CancelStrifeQueueBattleAsync (api, queueId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Forwards queueId to api.CancelStrifeQueueBattle inside a new task with its own
		/// cancellation source.
		/// </summary>
		public static Task<CancelStrifeQueueBattleResponse> CancelStrifeQueueBattleAsync (this APIInterface api, int queueId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<CancelStrifeQueueBattleResponse> (success => api.CancelStrifeQueueBattle (queueId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the training request, with progress off.
		/// </summary>
		public static Task<TrainTroopResponse> TrainTroopAsync (this APIInterface api, int cardId, int trainCount)
		{
			return TrainTroopAsync (api, cardId, trainCount, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Passes cardId and trainCount unchanged to api.TrainTroop. A zero or negative count is
		/// not rejected here and reaches the api method as is.
		/// </summary>
		public static Task<TrainTroopResponse> TrainTroopAsync (this APIInterface api, int cardId, int trainCount, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<TrainTroopResponse> (success => api.TrainTroop (cardId, trainCount, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the training-cancel request.
		/// </summary>
		public static Task<CancelTrainTroopResponse> CancelTrainTroopAsync (this APIInterface api, int queueId)
		{
			return CancelTrainTroopAsync (api, queueId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Wraps api.CancelTrainTroop for a single queue id, using the same cancellation and
		/// reporter plumbing as every other full overload.
		/// </summary>
		public static Task<CancelTrainTroopResponse> CancelTrainTroopAsync (this APIInterface api, int queueId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<CancelTrainTroopResponse> (success => api.CancelTrainTroop (queueId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the card lookup. Both the id sequence and deckType may hold nulls, which
		/// are forwarded without filtering.
		/// </summary>
		public static Task<GetCardCharacterResponse> GetCardCharacterAsync (this APIInterface api, System.Collections.Generic.IEnumerable<int?> cardId, int? deckType)
		{
			return GetCardCharacterAsync (api, cardId, deckType, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// The cardId sequence object is captured by the closure without copying or enumerating it
		/// here. If it is lazy or changed before api.GetCardCharacter reads it, the api sees the
		/// current contents. A null deckType is passed through as null.
		/// </summary>
		public static Task<GetCardCharacterResponse> GetCardCharacterAsync (this APIInterface api, System.Collections.Generic.IEnumerable<int?> cardId, int? deckType, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<GetCardCharacterResponse> (success => api.GetCardCharacter (cardId, deckType, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the card-sale request.
		/// </summary>
		public static Task<SellCardCharacterResponse> SellCardCharacterAsync (this APIInterface api, System.Collections.Generic.IEnumerable<int> cardId)
		{
			return SellCardCharacterAsync (api, cardId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Captures the non-nullable cardId sequence as is and hands it to api.SellCardCharacter.
		/// An empty sequence is not checked at this layer.
		/// </summary>
		public static Task<SellCardCharacterResponse> SellCardCharacterAsync (this APIInterface api, System.Collections.Generic.IEnumerable<int> cardId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<SellCardCharacterResponse> (success => api.SellCardCharacter (cardId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form taking the card ids and the protectFlg value.
		/// </summary>
		public static Task<ProtectCardCharacterResponse> ProtectCardCharacterAsync (this APIInterface api, System.Collections.Generic.IEnumerable<int> cardId, bool protectFlg)
		{
			return ProtectCardCharacterAsync (api, cardId, protectFlg, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// The same flag value is sent for every id in cardId, so protecting some cards and
		/// unprotecting others needs two separate tasks.
		/// </summary>
		public static Task<ProtectCardCharacterResponse> ProtectCardCharacterAsync (this APIInterface api, System.Collections.Generic.IEnumerable<int> cardId, bool protectFlg, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<ProtectCardCharacterResponse> (success => api.ProtectCardCharacter (cardId, protectFlg, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form pairing a card id with a skill id.
		/// </summary>
		public static Task<ReserveSkillStockResponse> ReserveSkillStockAsync (this APIInterface api, int cardId, int skillId)
		{
			return ReserveSkillStockAsync (api, cardId, skillId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Forwards cardId and skillId to api.ReserveSkillStock in a task with its own cancellation
		/// source.
		/// </summary>
		public static Task<ReserveSkillStockResponse> ReserveSkillStockAsync (this APIInterface api, int cardId, int skillId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<ReserveSkillStockResponse> (success => api.ReserveSkillStock (cardId, skillId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form taking a card id and a stock id.
		/// </summary>
		public static Task<UnionAddSkillStockResponse> UnionAddSkillStockAsync (this APIInterface api, int cardId, int stockId)
		{
			return UnionAddSkillStockAsync (api, cardId, stockId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Wraps api.UnionAddSkillStock. Here the second integer is a stock id rather than a skill
		/// id, so argument order matters when calling it.
		/// </summary>
		public static Task<UnionAddSkillStockResponse> UnionAddSkillStockAsync (this APIInterface api, int cardId, int stockId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<UnionAddSkillStockResponse> (success => api.UnionAddSkillStock (cardId, stockId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form taking the skill, base card and material card ids, in that order.
		/// </summary>
		public static Task<UnionSkillLimitBreakResponse> UnionSkillLimitBreakAsync (this APIInterface api, int skillId, int baseCardId, int materialCardId)
		{
			return UnionSkillLimitBreakAsync (api, skillId, baseCardId, materialCardId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// All three ids go to api.UnionSkillLimitBreak in the order given. Swapping baseCardId and
		/// materialCardId still compiles, because both are int.
		/// </summary>
		public static Task<UnionSkillLimitBreakResponse> UnionSkillLimitBreakAsync (this APIInterface api, int skillId, int baseCardId, int materialCardId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<UnionSkillLimitBreakResponse> (success => api.UnionSkillLimitBreak (skillId, baseCardId, materialCardId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the parameterless stock query.
		/// </summary>
		public static Task<GetSkillStockResponse> GetSkillStockAsync (this APIInterface api)
		{
			return GetSkillStockAsync (api, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// The api call receives only the four plumbing arguments (success, error handler,
		/// cancellation check and reporter), since there is no request data.
		/// </summary>
		public static Task<GetSkillStockResponse> GetSkillStockAsync (this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<GetSkillStockResponse> (success => api.GetSkillStock (success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the stock check for a card and skill pair.
		/// </summary>
		public static Task<CheckSkillStockResponse> CheckSkillStockAsync (this APIInterface api, int cardId, int skillId)
		{
			return CheckSkillStockAsync (api, cardId, skillId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Same argument shape as ReserveSkillStockAsync, but it calls api.CheckSkillStock and
		/// completes with a CheckSkillStockResponse.
		/// </summary>
		public static Task<CheckSkillStockResponse> CheckSkillStockAsync (this APIInterface api, int cardId, int skillId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<CheckSkillStockResponse> (success => api.CheckSkillStock (cardId, skillId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form removing one stock entry by id.
		/// </summary>
		public static Task<DeleteSkillStockResponse> DeleteSkillStockAsync (this APIInterface api, int stockId)
		{
			return DeleteSkillStockAsync (api, stockId, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// Wraps api.DeleteSkillStock for a single stockId. Deleting several entries needs one task
		/// each.
		/// </summary>
		public static Task<DeleteSkillStockResponse> DeleteSkillStockAsync (this APIInterface api, int stockId, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<DeleteSkillStockResponse> (success => api.DeleteSkillStock (stockId, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form taking skillId, cardId and chargeFlg. Note the skill id comes first here,
		/// unlike the stock methods above.
		/// </summary>
		public static Task<DeleteSkillResponse> DeleteSkillAsync (this APIInterface api, int skillId, int cardId, bool chargeFlg)
		{
			return DeleteSkillAsync (api, skillId, cardId, chargeFlg, (Solleren.IteratorTasks.IProgress<float>) null);
		}

		/// <summary>
		/// chargeFlg is forwarded unchanged to api.DeleteSkill. This layer does not check its value
		/// against the card or skill.
		/// </summary>
		public static Task<DeleteSkillResponse> DeleteSkillAsync (this APIInterface api, int skillId, int cardId, bool chargeFlg, Solleren.IteratorTasks.IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = progress == null ? (Action<float>) null : progress.Report;
			return new Task<DeleteSkillResponse> (success => api.DeleteSkill (skillId, cardId, chargeFlg, success, new RpcoderErrorHandler (ThrowOnError), throwIfCancellationRequested, report)) { Cancellation = cts };
		}

		/// <summary>
		/// Short form of the war-card assignment. The cardIds sequence may contain nulls, and no
		/// copy of it is taken before forwarding.
		/// </summary>
		public static Task<SetWarCardsResponse> SetWarCardsAsync (this APIInterface api, System.Collections.Generic.IEnumerable<int?> cardIds)
		{
			// The cast selects the Solleren.IteratorTasks progress overload of SetWarCardsAsync,
			// which supplies the task construction for this call.
			return SetWarCardsAsync (api, cardIds, (Solleren.IteratorTasks.IProgress<float>) null);
		}
	}
}
