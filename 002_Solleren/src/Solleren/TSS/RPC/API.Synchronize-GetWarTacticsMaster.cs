/*
 * Wraps server endpoints as Unity coroutines. Each full method builds a JSON argument object,
 * posts it to BaseUrl plus a fixed PHP path through PostTextFromWww, and re-yields every value
 * that call produces, so the caller's coroutine runner waits on the transfer. Afterwards it either
 * reports a transport error or hands the response text to ParseResponse together with an
 * endpoint-specific Parse function. Most endpoints also have a short overload that takes only the
 * request values and the success callback, passing null for the error handler, the cancel check
 * and the progress reporter. Per-call state lives in locals captured by lambdas; BaseUrl,
 * ErrorHandler and DefaultErrorMessage are the instance values all calls read.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public partial class API : APIInterface, IResponseRaiser
	{
		/// <summary>
		/// Synchronize has only this full form, so callers supply the error handler, cancel check
		/// and progress reporter themselves, and any of them may be null. Because it is an
		/// iterator, none of its body runs until the caller starts enumerating it, for example
		/// through StartCoroutine.
		/// </summary>
		public IEnumerator Synchronize(
			 System.Action<SynchronizeResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			// The URL is plain string concatenation of BaseUrl and this path, so a BaseUrl ending
			// in a slash would produce a double slash before startup.
			string path = "/startup/synchronize.php";
			// Synchronize sends no arguments, but the empty JsonData is still posted and, in debug
			// builds, included in the error message.
			JsonData args = new JsonData();
			// Both locals start null and are filled only by the two callbacks below. A non-null
			// errorText is the only failure signal this method checks itself.
			string text = null;
			string errorText = null;
			// Forwarding each yielded value lets the outer coroutine suspend exactly as long as
			// the transfer does. The captured text and errorText are read only after this loop has
			// run to completion.
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			// The fallback to the instance-wide ErrorHandler happens after the transfer, so
			// ErrorHandler is read when the request finishes, not when the call was made. The same
			// resolved handler is passed on to ParseResponse.
			if (error == null) error = this.ErrorHandler;

			// A non-null errorText always takes this branch, even if the text callback also ran.
			if (errorText != null)
			{
				// Every transport failure is reported with the TIMEOUT code, whatever errorText
				// says. In debug builds the message is DefaultErrorMessage followed by lines with
				// the full URL, the request JSON and errorText; otherwise it is
				// DefaultErrorMessage alone. The third argument is always null here.
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				// Ends the coroutine, so the caller's enumeration finishes right after the error
				// callback returns.
				yield break;
			}
			else
			{
				// ParseResponse receives the endpoint name, the raw text, a parser from JsonData
				// to SynchronizeResponse, and a wrapper around success. If neither callback ran,
				// text is still null when it arrives here. The wrapper reads success only when
				// ParseResponse invokes it.
				this.ParseResponse("Synchronize", text, 
					(jsonData) => SynchronizeResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// Short form of WarSynchronize: failures fall through to ErrorHandler because the error
		/// argument is null.
		/// </summary>
		public IEnumerator WarSynchronize(
			 System.Action<WarSynchronizeResponse> success
			)
		{
			// This overload is not an iterator itself; it returns the full overload's enumerator,
			// so calling it does not start the request, and enumerating the returned value does.
			return WarSynchronize(success, null, null, null);
		}
		/// <summary>
		/// Same flow as Synchronize, aimed at the war endpoint and parsed into
		/// WarSynchronizeResponse.
		/// </summary>
		public IEnumerator WarSynchronize(
			 System.Action<WarSynchronizeResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/war/synchronize.php";
			// No request arguments are added, so the posted object stays empty.
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				// The name string labels this response for ParseResponse and matches the method
				// name.
				this.ParseResponse("WarSynchronize", text, 
					(jsonData) => WarSynchronizeResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// Short form of StrifeSynchronize with no cancel check or progress reporting.
		/// </summary>
		public IEnumerator StrifeSynchronize(
			 System.Action<StrifeSynchronizeResponse> success
			)
		{
			return StrifeSynchronize(success, null, null, null);
		}
		public IEnumerator StrifeSynchronize(
			 System.Action<StrifeSynchronizeResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			// Like the other two synchronize calls, the strife endpoint receives an empty argument
			// object.
			string path = "/strife/synchronize.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("StrifeSynchronize", text, 
					(jsonData) => StrifeSynchronizeResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// version, target and language are passed through unchanged, so a null here leaves that
		/// key out of the request.
		/// </summary>
		public IEnumerator GetResourceInfo(
			  string version
			, string target
			, string language
			, System.Action<GetResourceInfoResponse> success
			)
		{
			return GetResourceInfo(version, target, language, success, null, null, null);
		}
		public IEnumerator GetResourceInfo(
			  string version
			, string target
			, string language
			, System.Action<GetResourceInfoResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/resource_info.php";
			JsonData args = new JsonData();
			// Each of version, target and language is added only when non-null, and a null value
			// omits the key entirely. For example, version set with target and language null posts
			// an object whose only key is version.
			if (version != null) args["version"] = version;
			if (target != null) args["target"] = target;
			if (language != null) args["language"] = language;
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				// In debug builds the echoed request shows only the keys that were actually added
				// above.
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetResourceInfo", text, 
					(jsonData) => GetResourceInfoResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// cardNumber is nullable; a null value sends the request without a card_number key.
		/// </summary>
		public IEnumerator GetCardCharacterMaster(
			  int? cardNumber
			, System.Action<GetCardCharacterMasterResponse> success
			)
		{
			return GetCardCharacterMaster(cardNumber, success, null, null, null);
		}
		public IEnumerator GetCardCharacterMaster(
			  int? cardNumber
			, System.Action<GetCardCharacterMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/card_master.php";
			JsonData args = new JsonData();
			// The unwrapped int is stored, so a cardNumber of 7 posts card_number with the value
			// 7.
			if (cardNumber != null) args["card_number"] = cardNumber.Value;
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				// GetCardCharacterMasterResponse.Parse builds the typed object that is handed to
				// success.
				this.ParseResponse("GetCardCharacterMaster", text, 
					(jsonData) => GetCardCharacterMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// Same card_number rule as GetCardCharacterMaster, but sent to the NPC card endpoint and
		/// parsed into its own response type.
		/// </summary>
		public IEnumerator GetNPCCardCharacterMaster(
			  int? cardNumber
			, System.Action<GetNPCCardCharacterMasterResponse> success
			)
		{
			return GetNPCCardCharacterMaster(cardNumber, success, null, null, null);
		}
		public IEnumerator GetNPCCardCharacterMaster(
			  int? cardNumber
			, System.Action<GetNPCCardCharacterMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/npc_card_master.php";
			JsonData args = new JsonData();
			// The key name card_number is shared with the non-NPC endpoint; only the path differs.
			if (cardNumber != null) args["card_number"] = cardNumber.Value;
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetNPCCardCharacterMaster", text, 
					(jsonData) => GetNPCCardCharacterMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// GetCardAbilityMaster takes no filter, so the server always receives an empty object.
		/// </summary>
		public IEnumerator GetCardAbilityMaster(
			 System.Action<GetCardAbilityMasterResponse> success
			)
		{
			return GetCardAbilityMaster(success, null, null, null);
		}
		public IEnumerator GetCardAbilityMaster(
			 System.Action<GetCardAbilityMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/card_ability_master.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetCardAbilityMaster", text, 
					(jsonData) => GetCardAbilityMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// facilityId is optional; a null value means no facility_id key is sent.
		/// </summary>
		public IEnumerator GetFacilityMaster(
			  int? facilityId
			, System.Action<GetFacilityMasterResponse> success
			)
		{
			return GetFacilityMaster(facilityId, success, null, null, null);
		}
		public IEnumerator GetFacilityMaster(
			  int? facilityId
			, System.Action<GetFacilityMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/facility_master.php";
			JsonData args = new JsonData();
			// As with card_number, the value is added only when present and is stored as a plain
			// int.
			if (facilityId != null) args["facility_id"] = facilityId.Value;
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetFacilityMaster", text, 
					(jsonData) => GetFacilityMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		public IEnumerator GetSkillMaster(
			  int? skillId
			, System.Action<GetSkillMasterResponse> success
			)
		{
			return GetSkillMaster(skillId, success, null, null, null);
		}
		/// <summary>
		/// skillId follows the same optional-key rule as facilityId.
		/// </summary>
		public IEnumerator GetSkillMaster(
			  int? skillId
			, System.Action<GetSkillMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/skill_master.php";
			JsonData args = new JsonData();
			// A skillId of 12 posts skill_id 12; a null skillId posts an empty object.
			if (skillId != null) args["skill_id"] = skillId.Value;
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetSkillMaster", text, 
					(jsonData) => GetSkillMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// GetSkillExclusionMaster has no request values, only callbacks.
		/// </summary>
		public IEnumerator GetSkillExclusionMaster(
			 System.Action<GetSkillExclusionMasterResponse> success
			)
		{
			return GetSkillExclusionMaster(success, null, null, null);
		}
		public IEnumerator GetSkillExclusionMaster(
			 System.Action<GetSkillExclusionMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/skill_exclusion_master.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetSkillExclusionMaster", text, 
					(jsonData) => GetSkillExclusionMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// GetMapTileMaster likewise sends an empty argument object.
		/// </summary>
		public IEnumerator GetMapTileMaster(
			 System.Action<GetMapTileMasterResponse> success
			)
		{
			return GetMapTileMaster(success, null, null, null);
		}
		public IEnumerator GetMapTileMaster(
			 System.Action<GetMapTileMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/map_tile_master.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetMapTileMaster", text, 
					(jsonData) => GetMapTileMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		public IEnumerator GetChargeItemMaster(
			 System.Action<GetChargeItemMasterResponse> success
			)
		{
			return GetChargeItemMaster(success, null, null, null);
		}
		public IEnumerator GetChargeItemMaster(
			 System.Action<GetChargeItemMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			// The path name differs from the method name: GetChargeItemMaster posts to
			// item_master.php.
			string path = "/master/item_master.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetChargeItemMaster", text, 
					(jsonData) => GetChargeItemMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// GetSmallMasters takes no request values.
		/// </summary>
		public IEnumerator GetSmallMasters(
			 System.Action<GetSmallMastersResponse> success
			)
		{
			return GetSmallMasters(success, null, null, null);
		}
		public IEnumerator GetSmallMasters(
			 System.Action<GetSmallMastersResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/small_masters.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetSmallMasters", text, 
					(jsonData) => GetSmallMastersResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// deviceName is a plain string, not an optional filter like the nullable ids elsewhere.
		/// </summary>
		public IEnumerator GetCpProductMaster(
			  string deviceName
			, System.Action<GetCpProductMasterResponse> success
			)
		{
			return GetCpProductMaster(deviceName, success, null, null, null);
		}
		public IEnumerator GetCpProductMaster(
			  string deviceName
			, System.Action<GetCpProductMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/product_master.php";
			JsonData args = new JsonData();
			// device_name is assigned without a null check, unlike the optional keys of the other
			// endpoints, so whatever deviceName holds is written under that key.
			args["device_name"] = deviceName;
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetCpProductMaster", text, 
					(jsonData) => GetCpProductMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// GetLotMaster sends no arguments.
		/// </summary>
		public IEnumerator GetLotMaster(
			 System.Action<GetLotMasterResponse> success
			)
		{
			return GetLotMaster(success, null, null, null);
		}
		public IEnumerator GetLotMaster(
			 System.Action<GetLotMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/lot_master.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetLotMaster", text, 
					(jsonData) => GetLotMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// GetBoxLotMaster sends no arguments and parses into GetBoxLotMasterResponse.
		/// </summary>
		public IEnumerator GetBoxLotMaster(
			 System.Action<GetBoxLotMasterResponse> success
			)
		{
			return GetBoxLotMaster(success, null, null, null);
		}
		public IEnumerator GetBoxLotMaster(
			 System.Action<GetBoxLotMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/box_lot_master.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				this.ParseResponse("GetBoxLotMaster", text, 
					(jsonData) => GetBoxLotMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// GetUnitUnlockMaster sends no arguments.
		/// </summary>
		public IEnumerator GetUnitUnlockMaster(
			 System.Action<GetUnitUnlockMasterResponse> success
			)
		{
			return GetUnitUnlockMaster(success, null, null, null);
		}
		public IEnumerator GetUnitUnlockMaster(
			 System.Action<GetUnitUnlockMasterResponse> success
			, RpcoderErrorHandler error
			, System.Action throwIfCancelRequested
			, System.Action<float> reportProgress
			)
		{
			string path = "/master/unit_unlock_master.php";
			JsonData args = new JsonData();
			string text = null;
			string errorText = null;
			foreach(var _ in PostTextFromWww(
				BaseUrl + path, args
				, throwIfCancelRequested
				, reportProgress
				, (_) => { text = _; }
				, (_) => { errorText = _; }
				)) yield return _;

			if (error == null) error = this.ErrorHandler;

			if (errorText != null)
			{
				error(TIMEOUT, 
					DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			else
			{
				// The endpoint name given to ParseResponse again matches the method name, here
				// GetUnitUnlockMaster.
				this.ParseResponse("GetUnitUnlockMaster", text, 
					(jsonData) => GetUnitUnlockMasterResponse.Parse(jsonData), 
					(obj) => success(obj), error);
			}
		}
		/// <summary>
		/// Short form of GetWarTacticsMaster that takes only the success callback.
		/// </summary>
		public IEnumerator GetWarTacticsMaster(
			 System.Action<GetWarTacticsMasterResponse> success
			)
		{
			// Forwards success with nulls for the error handler, the cancel check and the progress
			// reporter.
			return GetWarTacticsMaster(success, null, null, null);
		}
	}
}
