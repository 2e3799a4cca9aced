/*
 * Client-side wrappers that call a server over HTTP for map bookmarks, alliance bookmarks, delayed
 * queues, card union, unit card assignment and territory changes, each written as a Unity
 * coroutine. Every full overload packs its arguments into a LitJson object and posts it to BaseUrl
 * plus a fixed path through PostTextFromWww. It yields each step of that enumeration, so the
 * caller's coroutine waits for the reply. Two locals set by callbacks carry the outcome: a
 * non-null error text becomes a TIMEOUT error, and otherwise the body goes to ParseResponse with
 * the matching response type's Parse. The short overloads only forward with null error, cancel and
 * progress arguments.
 */
#pragma warning disable 0219 // "sure that its value is used"

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson.Solleren;

using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
    public partial class API : APIInterface, IResponseRaiser
    {
        /// <summary>
        /// Posts map coordinates plus an optional name and id to /map/set_bookmark.php, then
        /// reports through success or error once the request ends. The returned enumerator does no
        /// work until it is iterated, for example by StartCoroutine, and it never yields a value of
        /// its own.
        /// </summary>
        public IEnumerator SetBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/map/set_bookmark.php";

            // Keys use the server's snake_case names. For mapX 10, mapY 20, a null name and id 3,
            // the body holds map_x 10, map_y 20 and bookmark_map_id 3, with no bookmark_map_name
            // key at all.
            var args = new JsonData();
            args["map_x"] = mapX;
            args["map_y"] = mapY;
            // A null name leaves the key out of the body rather than sending a JSON null.
            if (bookmarkMapName != null) {
                args["bookmark_map_name"] = bookmarkMapName;
            }
            if (bookmarkMapId != null) {
                // Inside this null check HasValue is always true, so the cast of Value is the
                // branch taken and the null arm of the conditional is never reached.
                args["bookmark_map_id"] = bookmarkMapId.HasValue ? (JsonData)bookmarkMapId.Value : null;
            }

            // Both are written only by the callbacks handed to PostTextFromWww and read after the
            // loop, so each starts as null and stays null if its callback never fires.
            string text = null;
            string errorText = null;
            // Re-yielding every item keeps this coroutine suspended for as long as the request
            // runs. The cancel check and progress delegates are passed straight through and may be
            // null.
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            // The fallback is picked after the request finishes, so ErrorHandler is read as it
            // stands when the reply arrives, not when the call was made.
            if (error == null)
                error = ErrorHandler;

            // Any failure text from the transport is reported with the TIMEOUT code, whatever its
            // cause, and in that branch success is not called.
            if (errorText != null) {
                // Outside debug builds the message is DefaultErrorMessage alone. In a debug build
                // it is followed by a newline, the full URL, a space, the JSON arguments, another
                // newline and the raw error text, for example "...\n<BaseUrl>/map/set_bookmark.php
                // {"map_x":10,...}\n<error>".
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                // ParseResponse gets the call name as a label, the raw body, the type's Parse
                // function, a wrapper that forwards to success and the resolved error handler.
                ParseResponse<SetBookmarkMapResponse>("SetBookmarkMap", text, jsonData => SetBookmarkMapResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Convenience form with no error handler, cancel check or progress callback, so the full
        /// overload falls back to ErrorHandler.
        /// </summary>
        public IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success)
        {
            return GetBookmarkMap(bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Posts an optional bookmark id to /map/get_bookmark.php. With a null id the argument
        /// object carries no keys.
        /// </summary>
        public IEnumerator GetBookmarkMap(int? bookmarkMapId, Action<GetBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/map/get_bookmark.php";

            var args = new JsonData();
            // Same optional-id rule as SetBookmarkMap: a null id omits bookmark_map_id entirely.
            if (bookmarkMapId != null) {
                args["bookmark_map_id"] = bookmarkMapId.HasValue ? (JsonData)bookmarkMapId.Value : null;
            }

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                // In a debug build the URL part reads BaseUrl followed by /map/get_bookmark.php,
                // so the logged path shows which call failed.
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<GetBookmarkMapResponse>("GetBookmarkMap", text, jsonData => GetBookmarkMapResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success)
        {
            return DeleteBookmarkMap(bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Deletes a personal bookmark. Unlike the get and set calls, the id is a plain int, so
        /// bookmark_map_id is always present in the body.
        /// </summary>
        public IEnumerator DeleteBookmarkMap(int bookmarkMapId, Action<DeleteBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/map/delete_bookmark.php";

            var args = new JsonData();
            args["bookmark_map_id"] = bookmarkMapId;

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<DeleteBookmarkMapResponse>("DeleteBookmarkMap", text, jsonData => DeleteBookmarkMapResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success)
        {
            return SetAllianceBookmarkMap(mapX, mapY, bookmarkMapName, bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Builds the same body as SetBookmarkMap, but posts it to the alliance bookmark path and
        /// parses the reply as SetAllianceBookmarkMapResponse.
        /// </summary>
        public IEnumerator SetAllianceBookmarkMap(int mapX, int mapY, string bookmarkMapName, int? bookmarkMapId, Action<SetAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/map/set_alliance_bookmark.php";

            var args = new JsonData();
            args["map_x"] = mapX;
            args["map_y"] = mapY;
            // Null name and null id each drop their key, so calling with both null sends only
            // map_x and map_y.
            if (bookmarkMapName != null) {
                args["bookmark_map_name"] = bookmarkMapName;
            }
            if (bookmarkMapId != null) {
                args["bookmark_map_id"] = bookmarkMapId.HasValue ? (JsonData)bookmarkMapId.Value : null;
            }

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<SetAllianceBookmarkMapResponse>("SetAllianceBookmarkMap", text, jsonData => SetAllianceBookmarkMapResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success)
        {
            return DeleteAllianceBookmarkMap(bookmarkMapId, success, null, null, null);
        }

        /// <summary>
        /// Alliance counterpart of DeleteBookmarkMap. The id is required and always sent.
        /// </summary>
        public IEnumerator DeleteAllianceBookmarkMap(int bookmarkMapId, Action<DeleteAllianceBookmarkMapResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/map/delete_alliance_bookmark.php";

            var args = new JsonData();
            args["bookmark_map_id"] = bookmarkMapId;

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<DeleteAllianceBookmarkMapResponse>("DeleteAllianceBookmarkMap", text, jsonData => DeleteAllianceBookmarkMapResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards both id lists unchanged, with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success)
        {
            return GetDelayQueue(cityQueueId, battleQueueId, success, null, null, null);
        }

        /// <summary>
        /// Sends two optional lists of queue ids to /queue/delay_queue.php and parses the reply as
        /// GetDelayQueueResponse.
        /// </summary>
        public IEnumerator GetDelayQueue(IEnumerable<int?> cityQueueId, IEnumerable<int?> battleQueueId, Action<GetDelayQueueResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/queue/delay_queue.php";

            var args = new JsonData();
            // A null list omits its key. Otherwise ToJsonData<int?> turns the sequence into a JSON
            // value, and any null elements are handed to that conversion as they are.
            if (cityQueueId != null) {
                args["city_queue_id"] = cityQueueId.ToJsonData<int?>();
            }
            // The two lists are handled independently, so a caller may send only city ids, only
            // battle ids, both or neither.
            if (battleQueueId != null) {
                args["battle_queue_id"] = battleQueueId.ToJsonData<int?>();
            }

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<GetDelayQueueResponse>("GetDelayQueue", text, jsonData => GetDelayQueueResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success)
        {
            return UnionLevelUp(baseCardId, materialCardId, chargeFlg, dryRun, success, null, null, null);
        }

        /// <summary>
        /// Posts a base card, a list of material cards and two flags to /union/levelup.php. Both
        /// flags are always sent as JSON booleans.
        /// </summary>
        public IEnumerator UnionLevelUp(int baseCardId, IEnumerable<int> materialCardId, bool chargeFlg, bool dryRun, Action<UnionLevelUpResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/union/levelup.php";

            var args = new JsonData();
            args["base_card_id"] = baseCardId;
            // Converted with no null check, unlike the optional lists in this class, so this
            // method expects a non-null sequence.
            args["material_card_id"] = materialCardId.ToJsonData<int>();
            args["charge_flg"] = chargeFlg;
            args["dry_run"] = dryRun;

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<UnionLevelUpResponse>("UnionLevelUp", text, jsonData => UnionLevelUpResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, bool chargeFlg, Action<UnionAddSkillResponse> success)
        {
            return UnionAddSkill(skillId, baseCardId, materialCardId, chargeFlg, success, null, null, null);
        }

        /// <summary>
        /// Posts to /union/add_skill.php with a skill id, a base card, a single material card and a
        /// charge flag. All four are always sent.
        /// </summary>
        public IEnumerator UnionAddSkill(int skillId, int baseCardId, int materialCardId, bool chargeFlg, Action<UnionAddSkillResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/union/add_skill.php";

            var args = new JsonData();
            args["skill_id"] = skillId;
            args["base_card_id"] = baseCardId;
            // Here material_card_id is one plain int, while in UnionLevelUp the same key holds an
            // array.
            args["material_card_id"] = materialCardId;
            args["charge_flg"] = chargeFlg;

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<UnionAddSkillResponse>("UnionAddSkill", text, jsonData => UnionAddSkillResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator SetUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetUnitCardCharacterResponse> success)
        {
            return SetUnitCardCharacter(villageId, unitId, cardId, success, null, null, null);
        }

        /// <summary>
        /// Assigns card ids to a unit in a village through /unit/set.php. village_id and unit_id
        /// are always sent.
        /// </summary>
        public IEnumerator SetUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/unit/set.php";

            var args = new JsonData();
            args["village_id"] = villageId;
            args["unit_id"] = unitId;
            // A null list leaves card_id out. A list with null entries is still converted, so
            // those nulls reach ToJsonData<int?>.
            if (cardId != null) {
                args["card_id"] = cardId.ToJsonData<int?>();
            }

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<SetUnitCardCharacterResponse>("SetUnitCardCharacter", text, jsonData => SetUnitCardCharacterResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetWarUnitCardCharacterResponse> success)
        {
            return SetWarUnitCardCharacter(villageId, unitId, cardId, success, null, null, null);
        }

        /// <summary>
        /// Same arguments and body as SetUnitCardCharacter, posted to /war/unit_set.php and parsed
        /// as SetWarUnitCardCharacterResponse.
        /// </summary>
        public IEnumerator SetWarUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetWarUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/war/unit_set.php";

            var args = new JsonData();
            args["village_id"] = villageId;
            args["unit_id"] = unitId;
            if (cardId != null) {
                args["card_id"] = cardId.ToJsonData<int?>();
            }

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<SetWarUnitCardCharacterResponse>("SetWarUnitCardCharacter", text, jsonData => SetWarUnitCardCharacterResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetStrifeUnitCardCharacterResponse> success)
        {
            return SetStrifeUnitCardCharacter(villageId, unitId, cardId, success, null, null, null);
        }

        /// <summary>
        /// Same arguments and body as SetUnitCardCharacter, posted to /strife/unit_set.php and
        /// parsed as SetStrifeUnitCardCharacterResponse.
        /// </summary>
        public IEnumerator SetStrifeUnitCardCharacter(int villageId, int unitId, IEnumerable<int?> cardId, Action<SetStrifeUnitCardCharacterResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/strife/unit_set.php";

            var args = new JsonData();
            args["village_id"] = villageId;
            args["unit_id"] = unitId;
            if (cardId != null) {
                args["card_id"] = cardId.ToJsonData<int?>();
            }

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<SetStrifeUnitCardCharacterResponse>("SetStrifeUnitCardCharacter", text, jsonData => SetStrifeUnitCardCharacterResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success)
        {
            return TerritoryToVillage(villageId, success, null, null, null);
        }

        /// <summary>
        /// The body carries only village_id, which is always sent, and the reply is parsed as
        /// TerritoryToVillageResponse.
        /// </summary>
        public IEnumerator TerritoryToVillage(int villageId, Action<TerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/village/territory_to_village.php";

            var args = new JsonData();
            args["village_id"] = villageId;

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<TerritoryToVillageResponse>("TerritoryToVillage", text, jsonData => TerritoryToVillageResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success)
        {
            return WarTerritoryToVillage(villageId, success, null, null, null);
        }

        /// <summary>
        /// Same single village_id body as TerritoryToVillage, sent to /war/territory_to_village.php
        /// and parsed as WarTerritoryToVillageResponse.
        /// </summary>
        public IEnumerator WarTerritoryToVillage(int villageId, Action<WarTerritoryToVillageResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/war/territory_to_village.php";

            var args = new JsonData();
            args["village_id"] = villageId;

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<WarTerritoryToVillageResponse>("WarTerritoryToVillage", text, jsonData => WarTerritoryToVillageResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Forwards with null error, cancel and progress arguments.
        /// </summary>
        public IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success)
        {
            return LevelUpTerritory(villageId, success, null, null, null);
        }

        /// <summary>
        /// Posts village_id to /village/levelup_territory.php. A transport failure goes to the
        /// resolved error handler with the TIMEOUT code, and a received body goes to
        /// LevelUpTerritoryResponse.Parse by way of ParseResponse.
        /// </summary>
        public IEnumerator LevelUpTerritory(int villageId, Action<LevelUpTerritoryResponse> success, RpcoderErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            string path = "/village/levelup_territory.php";

            var args = new JsonData();
            args["village_id"] = villageId;

            string text = null;
            string errorText = null;
            foreach (var _ in PostTextFromWww(BaseUrl + path, args, throwIfCancelRequested, reportProgress, x => text = x, x => errorText = x)) yield return _;
            if (error == null)
                error = ErrorHandler;

            if (errorText != null) {
                error(TIMEOUT, DefaultErrorMessage + (Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            } else {
                ParseResponse<LevelUpTerritoryResponse>("LevelUpTerritory", text, jsonData => LevelUpTerritoryResponse.Parse(jsonData), x => success(x), error);
            }
        }

        /// <summary>
        /// Passes the village id and success callback to the eight-argument overload with null
        /// error, cancel and progress arguments, and returns that overload's enumerator without
        /// iterating it.
        /// </summary>
        public IEnumerator RemoveTerritory(int villageId, Action<RemoveTerritoryResponse> success)
        {
            return RemoveTerritory(villageId, success, null, null, null);
        }
    }
}
