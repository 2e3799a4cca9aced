/*
 * Sends game-server requests for territory changes, dungeon hunts and reports, and duel
 * registration, rewards and league order info, each as an enumerator a coroutine runner drives.
 * Every full overload builds a JsonData of arguments, joins a fixed path onto BaseUrl, and walks
 * PostTextFromWww, yielding each step while two lambdas capture the reply text or the error text
 * into locals. Once the transfer ends, a null error handler is replaced by the shared
 * ErrorHandler. A captured error text is reported as TIMEOUT and ends the run; otherwise
 * ParseResponse turns the reply into the typed response and routes it to success or error. Each
 * short overload forwards to its full one with null error handler, cancel check and progress
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public partial class API : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// Posts the village id to the village remove-territory path. Because this is an iterator
        /// method, nothing in the body runs, not even building the arguments, until the caller
        /// first advances the enumerator. The outcome reaches the caller only through success or
        /// error, never through the yielded values.
        /// </summary>
        public IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request URL is BaseUrl followed directly by this path with no separator added,
            // so a trailing slash on BaseUrl would produce a doubled slash.
            var path = "/village/remove_territory.php";
            var args = new JsonData();
            // The key must match the field the server reads; the int is stored as a JSON number.
            args["village_id"] = villageId;

            // Both start null and are set only by the callbacks handed to PostTextFromWww; after
            // the loop, a non-null errorText selects the failure branch and dataText is otherwise
            // what gets parsed.
            string dataText = null;
            string errorText = null;

            // Each element is yielded on unchanged so the runner waits on the transfer; the cancel
            // check and progress callback pass straight through and may be null when a short
            // overload was used.
            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            // The default is applied after the transfer, so ErrorHandler is read when the request
            // finishes, not when the method was called.
            if (error == null)
            {
                error = ErrorHandler;
            }

            // Any transport failure is reported with the TIMEOUT code whatever its cause, and the
            // third argument is always null on this path.
            if (errorText != null)
            {
                // In a debug build the message grows to DefaultErrorMessage, a newline, the full
                // URL, a space, the argument JSON, a newline and the transport error text; other
                // builds get DefaultErrorMessage alone.
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                // Stops the enumerator here so ParseResponse and success are never reached after a
                // transport failure.
                yield break;
            }

            // The string names the call for ParseResponse. Success is wrapped in a lambda, so the
            // delegate is read only when ParseResponse invokes it; a null success would throw at
            // that moment rather than here.
            ParseResponse("RemoveTerritory", dataText, (jsonData) => RemoveTerritoryResponse.Parse(jsonData), (x) => success(x), error);
        }

        /// <summary>
        /// Not an iterator itself: it returns the full overload's enumerator directly, so no
        /// request is made until that enumerator is advanced.
        /// </summary>
        public IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success)
        {
            return VillageToTerritory(villageId, success, null, null, null);
        }
        /// <summary>
        /// Same flow as RemoveTerritory, posting the village id to the village-to-territory path
        /// and parsing a VillageToTerritoryResponse.
        /// </summary>
        public IEnumerator VillageToTerritory(int villageId, Action<VillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/village/village_to_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("VillageToTerritory", dataText, (jsonData) => VillageToTerritoryResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success)
        {
            // Forwards with null error handler, cancel check and progress, so failures go to
            // ErrorHandler.
            return WarVillageToTerritory(villageId, success, null, null, null);
        }
        public IEnumerator WarVillageToTerritory(int villageId, Action<WarVillageToTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Differs from VillageToTerritory only in the path's first folder and the response
            // type; the argument key is the same.
            var path = "/war/village_to_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("WarVillageToTerritory", dataText, (jsonData) => WarVillageToTerritoryResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success)
        {
            // Forwards with three nulls; the returned enumerator must be run for the cancel
            // request to be sent.
            return CancelQueueTerritory(villageId, success, null, null, null);
        }
        public IEnumerator CancelQueueTerritory(int villageId, Action<CancelQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Posts the village id to the village cancel-territory path; the body is otherwise
            // identical to the other village calls.
            var path = "/village/cancel_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("CancelQueueTerritory", dataText, (jsonData) => CancelQueueTerritoryResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success)
        {
            return CancelWarQueueTerritory(villageId, success, null, null, null);
        }
        public IEnumerator CancelWarQueueTerritory(int villageId, Action<CancelWarQueueTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // War counterpart of CancelQueueTerritory: same key and flow, path under the war
            // folder.
            var path = "/war/cancel_territory.php";
            var args = new JsonData();
            args["village_id"] = villageId;

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("CancelWarQueueTerritory", dataText, (jsonData) => CancelWarQueueTerritoryResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator GetDungeon(Action<GetDungeonResponse> success)
        {
            // Forwards with three nulls, so errors fall back to ErrorHandler and no progress is
            // reported.
            return GetDungeon(success, null, null, null);
        }
        public IEnumerator GetDungeon(Action<GetDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/dungeon/get_dungeon.php";
            // No fields are set, so the request carries an argument object with no keys; the debug
            // error text shows whatever that object serializes to.
            var args = new JsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("GetDungeon", dataText, (jsonData) => GetDungeonResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success)
        {
            // Forwards the report id with null error handler, cancel check and progress.
            return SeeDungeonReport(dungeonReportId, success, null, null, null);
        }
        public IEnumerator SeeDungeonReport(int dungeonReportId, Action<SeeDungeonReportResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request goes to the dungeon delete-report path while the reply is parsed as a
            // SeeDungeonReportResponse.
            var path = "/dungeon/delete_dungeon_report.php";
            var args = new JsonData();
            args["dungeon_report_id"] = dungeonReportId;

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("SeeDungeonReport", dataText, (jsonData) => SeeDungeonReportResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success)
        {
            // Forwards all three ids unchanged with three nulls.
            return HuntDungeon(dungeonId, unitId, huntTimeId, success, null, null, null);
        }
        public IEnumerator HuntDungeon(int dungeonId, int unitId, int huntTimeId, Action<HuntDungeonResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Three ids go into one argument object under separate keys; for dungeon 3, unit 7 and
            // hunt time 2 the object holds dungeon_id 3, unit_id 7 and hunt_time_id 2.
            var path = "/dungeon/hunt.php";
            var args = new JsonData();
            args["dungeon_id"] = dungeonId;
            args["unit_id"] = unitId;
            args["hunt_time_id"] = huntTimeId;

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            // The three ids are not echoed to success; any of them the caller needs afterwards
            // must be kept on the caller's side.
            ParseResponse("HuntDungeon", dataText, (jsonData) => HuntDungeonResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success)
        {
            // Forwards with three nulls.
            return ReduceTimeDungeonHunt(success, null, null, null);
        }
        public IEnumerator ReduceTimeDungeonHunt(Action<ReduceTimeDungeonHuntResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/dungeon/reduce_time.php";
            // Takes no arguments, so the argument object stays empty, as with GetDungeon.
            var args = new JsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("ReduceTimeDungeonHunt", dataText, (jsonData) => ReduceTimeDungeonHuntResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator GetDuel(Action<GetDuelResponse> success)
        {
            // Forwards with three nulls.
            return GetDuel(success, null, null, null);
        }
        public IEnumerator GetDuel(Action<GetDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Fetches duel info with an empty argument object; the flow matches every other full
            // overload here.
            var path = "/pvp/duel_info.php";
            var args = new JsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("GetDuel", dataText, (jsonData) => GetDuelResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success)
        {
            // Forwards the flag with three nulls.
            return GetDuelCardCharacter(isChainDuel, success, null, null, null);
        }
        public IEnumerator GetDuelCardCharacter(bool isChainDuel, Action<GetDuelCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/pvp/pvpcard_character.php";
            var args = new JsonData();
            // The bool is stored as a JSON boolean, so the server receives true or false rather
            // than a number.
            args["is_chain_duel"] = isChainDuel;

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("GetDuelCardCharacter", dataText, (jsonData) => GetDuelCardCharacterResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success)
        {
            // Forwards the deck with three nulls; the deck is read only once the returned
            // enumerator starts.
            return RegisterDuel(deck, success, null, null, null);
        }
        public IEnumerator RegisterDuel(DuelDeck deck, Action<RegisterDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/pvp/register_duel.php";
            var args = new JsonData();
            // The deck's own ToJsonData result is nested under the single key deck. The conversion
            // runs on the first advance of the iterator, so changes made to the deck before that
            // point are what get sent.
            args["deck"] = deck.ToJsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("RegisterDuel", dataText, (jsonData) => RegisterDuelResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator DissolveDuel(Action<DissolveDuelResponse> success)
        {
            // Forwards with three nulls.
            return DissolveDuel(success, null, null, null);
        }
        public IEnumerator DissolveDuel(Action<DissolveDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Takes no arguments; the call is identified to the server by its path alone.
            var path = "/pvp/dissolve_duel.php";
            var args = new JsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("DissolveDuel", dataText, (jsonData) => DissolveDuelResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success)
        {
            // Forwards the deck sequence with three nulls.
            return RegisterChainDuel(deck, success, null, null, null);
        }
        public IEnumerator RegisterChainDuel(IEnumerable<DuelDeck> deck, Action<RegisterChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/pvp/register_chain_duel.php";
            var args = new JsonData();
            // Uses the same key, deck, as RegisterDuel, but here it holds the converted sequence
            // of decks rather than a single deck.
            args["deck"] = deck.ToJsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("RegisterChainDuel", dataText, (jsonData) => RegisterChainDuelResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success)
        {
            // Forwards with three nulls.
            return DissolveChainDuel(success, null, null, null);
        }
        public IEnumerator DissolveChainDuel(Action<DissolveChainDuelResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The chain counterpart of DissolveDuel: empty arguments, only the path and response
            // type differ.
            var path = "/pvp/dissolve_chain_duel.php";
            var args = new JsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("DissolveChainDuel", dataText, (jsonData) => DissolveChainDuelResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success)
        {
            // Forwards the id sequence with three nulls.
            return AcquireReward(duelId, success, null, null, null);
        }
        public IEnumerator AcquireReward(IEnumerable<int> duelId, Action<AcquireRewardResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/pvp/acquire_reward_duel.php";
            var args = new JsonData();
            // The whole id sequence goes under the singular key duel_id. The conversion call runs
            // when the iterator first advances, not when AcquireReward is called, so a lazily
            // built sequence is read at that later moment.
            args["duel_id"] = duelId.ToJsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            // On success the parsed AcquireRewardResponse is the only result; the ids sent are not
            // passed back.
            ParseResponse("AcquireReward", dataText, (jsonData) => AcquireRewardResponse.Parse(jsonData), (x) => success(x), error);
        }

        public IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success)
        {
            // Forwards with three nulls.
            return GetLeagueDuelMemberOrderInfo(success, null, null, null);
        }
        public IEnumerator GetLeagueDuelMemberOrderInfo(Action<GetLeagueDuelMemberOrderInfoResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Requests league duel member info with an empty argument object; the response is
            // parsed as the order-info type.
            var path = "/pvp/league_duel_member_info.php";
            var args = new JsonData();

            string dataText = null;
            string errorText = null;

            foreach (var e in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, (x) => dataText = x, (x) => errorText = x))
            {
                yield return e;
            }

            if (error == null)
            {
                error = ErrorHandler;
            }

            if (errorText != null)
            {
                error(TIMEOUT, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
                yield break;
            }

            ParseResponse("GetLeagueDuelMemberOrderInfo", dataText, (jsonData) => GetLeagueDuelMemberOrderInfoResponse.Parse(jsonData), (x) => success(x), error);
        }

        /// <summary>
        /// Forwards the user id sequence to the five-argument overload with null error handler,
        /// cancel check and progress, so errors fall back to ErrorHandler.
        /// </summary>
        public IEnumerator RegisterLeagueDuelMemberInfo(IEnumerable<int> userIds, Action<RegisterLeagueDuelMemberInfoResponse> success)
        {
            return RegisterLeagueDuelMemberInfo(userIds, success, null, null, null);
        }
    }
}
