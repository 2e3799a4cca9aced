/*
 * Keeps display texts keyed by name, filled from tab-separated text and read through an indexer or
 * many typed properties. Load splits its argument into lines, skips lines starting with a slash or
 * lacking a tab, strips byte-order marks from keys, turns literal backslash-n in values into
 * newlines and stores each pair, later lines replacing earlier ones. Everything reads one private
 * dictionary, so Load must run first. The indexer returns an empty string for an absent key; every
 * property and GetDuelOrder index the dictionary directly and throw KeyNotFoundException instead.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 用語集
	/// </summary>
	public class Terms
	{
		#region Fields
		/// <summary>
		/// The one store shared by Load, the indexer, each property and GetDuelOrder. It is built
		/// with the default string comparer, so keys match case-sensitively and ordinally: a line
		/// keyed "ok" is not found by the Ok property. Nothing in the class clears or replaces it,
		/// so entries are only ever added or overwritten.
		/// </summary>
		private Dictionary<string, string> _terms = new Dictionary<string, string>();
		#endregion

		#region Constructor
		/// <summary>
		/// Does no work of its own. The dictionary starts empty, so until Load has stored a key,
		/// the matching property throws and the indexer returns an empty string.
		/// </summary>
		public Terms()
		{
		}
		#endregion

		/// <summary>
		/// Lookup by raw key for callers that may ask for a name with no entry. Unlike the typed
		/// properties it does not throw for an absent key. A null key still throws
		/// ArgumentNullException from the dictionary.
		/// </summary>
		public string this[string key]
		{
			get
			{
				string value;
				// A single TryGetValue call both tests and fetches, so the key is hashed once.
				// Example: after Load is given the line Ok, tab, Yes, asking for "Ok" finds the
				// entry and returns "Yes", while asking for "OK" falls through to the empty-string
				// branch.
				if (_terms.TryGetValue(key, out value))
				{
					return value;
				}
				// Absent keys end up here. A line holding a key followed by a tab and nothing else
				// stores an empty value, so a caller cannot tell a missing key from one loaded
				// with empty text.
				return string.Empty;
			}
		}

		/// <summary>
		/// 用語定義をロードする
		/// </summary>
		/// <param name="termDefinition"></param>
		public void Load(string termDefinition)
		{
			// Splits only on the line-feed character. Text with carriage-return plus line-feed
			// endings keeps a trailing carriage return on each line, and on a two-field line it
			// lands in the value: Ok, tab, Yes, CR stores "Yes" followed by CR. With a third field
			// the CR goes into that ignored field. A null argument throws NullReferenceException
			// here before anything is stored; an empty string gives one empty line, which is
			// skipped.
			string[] termDefinitions = termDefinition.Split('\n');

			// Lines are handled strictly in order, which matters because a repeated key keeps the
			// value of its last occurrence. Nothing is removed before the loop, so a second Load
			// call adds to, and overrides, what earlier calls stored.
			foreach (string rawTermDefinition in termDefinitions)
			{
				// コメント行は無視
				if (rawTermDefinition.StartsWith("/"))
				{
					// Only the very first character is tested: "/" and "//note" are skipped, but a
					// line with a space or tab before the slash is not, and goes on to the field
					// check. A key that begins with a slash can never be loaded, since its whole
					// line is dropped.
					continue;
				}

				// Fields split on the tab character only; spaces stay part of the key or value.
				// Only the first two fields are used, so the line A, tab, B, tab, C stores A
				// mapped to B and drops C.
				string[] tsv = rawTermDefinition.Split('\t');

				// Fewer than two fields means the line had no tab at all: a blank line, stray text
				// or a key with no separator. This guard is what guarantees that tsv[1] exists on
				// the lines below.
				if (tsv.Length < 2)
				{
					// Malformed lines are dropped without any report, so a key whose line lost its
					// tab goes unnoticed at load time and only shows up when its property throws
					// KeyNotFoundException on first read.
					continue;
				}

				// Removes every U+FEFF byte-order mark from the key, not just a leading one, so
				// the first key of text decoded together with its mark still matches its property;
				// without this, that key would carry an invisible prefix and its property would
				// throw. No other trimming happens, so a trailing space makes a different key.
				string key = tsv[0].Replace("\uFEFF", string.Empty);
				// Turns each two-character backslash-n sequence into a real line feed, so a
				// multi-line message fits on one definition line: the value A, backslash, n, B
				// comes back as A, line feed, B. Only n is handled; a backslash followed by r or t
				// stays as two characters. Keys get no such conversion.
				string value = tsv[1].Replace("\\n", "\n");

				// Indexer assignment adds or overwrites, so a duplicate key never throws: the last
				// line with that key wins, both within one call and across calls.
				_terms[key] = value;
			}
		}
		#region Table
		/// <summary>
		/// Each property in this region indexes the dictionary directly on every read, with no
		/// caching, so it always reflects the latest Load. If its key was never loaded it throws
		/// KeyNotFoundException, unlike the indexer above, and the failure appears at the first
		/// read, not during Load. Adding a property therefore also needs a definition line with
		/// exactly the same key.
		/// </summary>
		public string Copyright { get { return _terms["Copyright"]; } }
		/// <summary>
		/// Every key is the property name spelled exactly as written here, whatever the spelling; a
		/// definition line keyed any other way is stored but never read by this property.
		/// </summary>
		public string Infomation { get { return _terms["Infomation"]; } }
		public string CurrentLevel { get { return _terms["CurrentLevel"]; } }
		public string Card { get { return _terms["Card"]; } }
		public string ElementLabel { get { return _terms["ElementLabel"]; } }
		public string RightArrow { get { return _terms["RightArrow"]; } }
		public string DownArrow { get { return _terms["DownArrow"]; } }
		/// <summary>
		/// DesignRightArrow and RightArrow are separate keys: loading one does not satisfy the
		/// other, and each read throws on its own if its line is absent.
		/// </summary>
		public string DesignRightArrow { get { return _terms["DesignRightArrow"]; } }
		public string Comma { get { return _terms["Comma"]; } }
		public string Colon { get { return _terms["Colon"]; } }
		public string Times { get { return _terms["Times"]; } }
		public string Nought { get { return _terms["Nought"]; } }
		public string Cross { get { return _terms["Cross"]; } }
		public string Hyphen { get { return _terms["Hyphen"]; } }
		/// <summary>
		/// Hyphen has no numeral while its siblings run from 2 to 4, so there is no Hyphen1 key.
		/// These are four independent entries; no code derives one from another.
		/// </summary>
		public string Hyphen2 { get { return _terms["Hyphen2"]; } }
		public string Hyphen3 { get { return _terms["Hyphen3"]; } }
		public string Hyphen4 { get { return _terms["Hyphen4"]; } }
		/// <summary>
		/// Returns the value field after conversion: a value of backslash-n loads as a single line
		/// feed, and a carriage return left over from CRLF text would be returned along with it.
		/// </summary>
		public string LineBreak { get { return _terms["LineBreak"]; } }
		/// <summary>
		/// The loaded text is returned as is; no escaping is applied for any later formatting call
		/// a caller might make with it.
		/// </summary>
		public string Percentage { get { return _terms["Percentage"]; } }
		public string Plus { get { return _terms["Plus"]; } }
		public string Own { get { return _terms["Own"]; } }
		public string Name { get { return _terms["Name"]; } }
		public string World { get { return _terms["World"]; } }
		/// <summary>
		/// The random direction and the eight inner and outer compass keys each need their own
		/// line, and the Description keys below are separate entries again, so a complete set for
		/// this group is eighteen definition lines: nine labels plus nine descriptions.
		/// </summary>
		public string RandomDirection { get { return _terms["RandomDirection"]; } }
		public string InnerNorthEast { get { return _terms["InnerNorthEast"]; } }
		public string InnerNorthWest { get { return _terms["InnerNorthWest"]; } }
		public string InnerSouthEast { get { return _terms["InnerSouthEast"]; } }
		public string InnerSouthWest { get { return _terms["InnerSouthWest"]; } }
		public string OuterNorthEast { get { return _terms["OuterNorthEast"]; } }
		public string OuterNorthWest { get { return _terms["OuterNorthWest"]; } }
		public string OuterSouthEast { get { return _terms["OuterSouthEast"]; } }
		public string OuterSouthWest { get { return _terms["OuterSouthWest"]; } }
		/// <summary>
		/// A description is never derived from its label: reading InnerNorthEastDescription looks
		/// up that whole string and throws if only InnerNorthEast was loaded.
		/// </summary>
		public string RandomDirectionDescription { get { return _terms["RandomDirectionDescription"]; } }
		public string InnerNorthEastDescription { get { return _terms["InnerNorthEastDescription"]; } }
		public string InnerNorthWestDescription { get { return _terms["InnerNorthWestDescription"]; } }
		public string InnerSouthEastDescription { get { return _terms["InnerSouthEastDescription"]; } }
		public string InnerSouthWestDescription { get { return _terms["InnerSouthWestDescription"]; } }
		public string OuterNorthEastDescription { get { return _terms["OuterNorthEastDescription"]; } }
		public string OuterNorthWestDescription { get { return _terms["OuterNorthWestDescription"]; } }
		public string OuterSouthEastDescription { get { return _terms["OuterSouthEastDescription"]; } }
		public string OuterSouthWestDescription { get { return _terms["OuterSouthWestDescription"]; } }
		public string Sort { get { return _terms["Sort"]; } }
		/// <summary>
		/// Five resource labels run through PopulationUnit. PopulationUnit is its own key, not a
		/// suffix this class appends to Population, so both lines must be present.
		/// </summary>
		public string Gold { get { return _terms["Gold"]; } }
		public string Mana { get { return _terms["Mana"]; } }
		public string Crystal { get { return _terms["Crystal"]; } }
		public string Population { get { return _terms["Population"]; } }
		public string PopulationUnit { get { return _terms["PopulationUnit"]; } }
		public string Fame { get { return _terms["Fame"]; } }
		public string UsingFame { get { return _terms["UsingFame"]; } }
		public string RequireFame { get { return _terms["RequireFame"]; } }
		public string LackOfFame { get { return _terms["LackOfFame"]; } }
		public string LevelLimit { get { return _terms["LevelLimit"]; } }
		public string Of { get { return _terms["Of"]; } }
		public string LevelUp { get { return _terms["LevelUp"]; } }
		/// <summary>
		/// This key begins with a lowercase letter. Because matching is case-sensitive, a line
		/// keyed with a capital first letter would be stored under that other key and this property
		/// would still throw.
		/// </summary>
		public string isNessary { get { return _terms["isNessary"]; } }
		public string RequiredFame { get { return _terms["RequiredFame"]; } }
		public string CurrentFame { get { return _terms["CurrentFame"]; } }
		public string TotalFame { get { return _terms["TotalFame"]; } }
		public string Bookmark { get { return _terms["Bookmark"]; } }
		public string BookmarkRelease { get { return _terms["BookmarkRelease"]; } }
		public string Move { get { return _terms["Move"]; } }
		public string GoTo { get { return _terms["GoTo"]; } }
		public string BackTo { get { return _terms["BackTo"]; } }
		public string And { get { return _terms["And"]; } }
		public string Or { get { return _terms["Or"]; } }
		public string TerritoryBase { get { return _terms["TerritoryBase"]; } }
		public string WasDeleted { get { return _terms["WasDeleted"]; } }
		public string ErrorText { get { return _terms["ErrorText"]; } }
		public string ReloadText { get { return _terms["ReloadText"]; } }
		public string AssetBundleIsIncomplete { get { return _terms["AssetBundleIsIncomplete"]; } }
		/// <summary>
		/// Three symbol keys sit side by side; which one is shown is decided outside this class,
		/// which simply returns each entry as loaded.
		/// </summary>
		public string MoneySymbol { get { return _terms["MoneySymbol"]; } }
		public string MobageiOSMedalSymbol { get { return _terms["MobageiOSMedalSymbol"]; } }
		public string MobageAndroidMedalSymbol { get { return _terms["MobageAndroidMedalSymbol"]; } }
		public string Done { get { return _terms["Done"]; } }
		public string Day { get { return _terms["Day"]; } }
		/// <summary>
		/// Time-unit texts are plain strings. The class performs no time formatting, so any display
		/// of hours and minutes is assembled by callers from these pieces or from a format held in
		/// the value.
		/// </summary>
		public string HourMinutes { get { return _terms["HourMinutes"]; } }
		public string Hours { get { return _terms["Hours"]; } }
		public string Minutes { get { return _terms["Minutes"]; } }
		public string Seconds { get { return _terms["Seconds"]; } }
		public string NPC { get { return _terms["NPC"]; } }
		public string Consumption { get { return _terms["Consumption"]; } }
		public string ConsumptionMP { get { return _terms["ConsumptionMP"]; } }
		public string Possession { get { return _terms["Possession"]; } }
		public string Edit { get { return _terms["Edit"]; } }
		public string Sell { get { return _terms["Sell"]; } }
		public string Consume { get { return _terms["Consume"]; } }
		public string Nothing { get { return _terms["Nothing"]; } }
		/// <summary>
		/// Error texts are read the same way as every other key, so if the definition text lacked
		/// them, reading them throws KeyNotFoundException instead of falling back. The indexer
		/// offers an empty-string result for that situation.
		/// </summary>
		public string FileAccessViolation { get { return _terms["FileAccessViolation"]; } }
		public string SystemErrorMessage { get { return _terms["SystemErrorMessage"]; } }
		public string AdvantageElementLabel { get { return _terms["AdvantageElementLabel"]; } }
		public string WeakElementLabel { get { return _terms["WeakElementLabel"]; } }
		public string Tu { get { return _terms["Tu"]; } }
		public string UserName { get { return _terms["UserName"]; } }
		public string Reward { get { return _terms["Reward"]; } }
		public string On { get { return _terms["On"]; } }
		public string Off { get { return _terms["Off"]; } }
		public string Rank { get { return _terms["Rank"]; } }
		public string Update { get { return _terms["Update"]; } }
		public string Section { get { return _terms["Section"]; } }
		public string Table { get { return _terms["Table"]; } }
		public string Affair { get { return _terms["Affair"]; } }
		public string MoreHelp { get { return _terms["MoreHelp"]; } }
		public string New { get { return _terms["New"]; } }
		/// <summary>
		/// Year and Month are bare labels; no date value passes through this class.
		/// </summary>
		public string NoneTime { get { return _terms["NoneTime"]; } }
		public string Year { get { return _terms["Year"]; } }
		public string Month { get { return _terms["Month"]; } }
		public string Collabo { get { return _terms["Collabo"]; } }
		public string BackToTitleMessage { get { return _terms["BackToTitleMessage"]; } }
		public string BackToGameMessage { get { return _terms["BackToGameMessage"]; } }
		public string Progresses { get { return _terms["Progresses"]; } }
		public string Begining { get { return _terms["Begining"]; } }
		public string Start { get { return _terms["Start"]; } }
		public string Accept { get { return _terms["Accept"]; } }
		public string Decline { get { return _terms["Decline"]; } }
		/// <summary>
		/// Button captions are ordinary entries. A caption loaded as empty text, a key followed by
		/// a tab and nothing more, is stored and returned as an empty string without error.
		/// </summary>
		public string Ok { get { return _terms["Ok"]; } }
		public string Back { get { return _terms["Back"]; } }
		public string Close { get { return _terms["Close"]; } }
		public string Skip { get { return _terms["Skip"]; } }
		public string Detail { get { return _terms["Detail"]; } }
		public string Change { get { return _terms["Change"]; } }
		public string Cancel { get { return _terms["Cancel"]; } }
		public string ShowDetails { get { return _terms["ShowDetails"]; } }
		public string Confirm { get { return _terms["Confirm"]; } }
		public string NeedChange { get { return _terms["NeedChange"]; } }
		public string Delete { get { return _terms["Delete"]; } }
		public string Register { get { return _terms["Register"]; } }
		public string Inquiry { get { return _terms["Inquiry"]; } }
		public string InquiryMailAddress { get { return _terms["InquiryMailAddress"]; } }
		public string Store { get { return _terms["Store"]; } }
		public string EnterToGame { get { return _terms["EnterToGame"]; } }
		public string Next { get { return _terms["Next"]; } }
		public string DeleteConfirmText { get { return _terms["DeleteConfirmText"]; } }
		public string ReserveConfirmText { get { return _terms["ReserveConfirmText"]; } }
		public string Submit { get { return _terms["Submit"]; } }
		/// <summary>
		/// Network and login error texts here behave like every other entry: the text is fixed at
		/// load time and no error details are merged into it by this class.
		/// </summary>
		public string TimeoutErrorMessage { get { return _terms["TimeoutErrorMessage"]; } }
		public string ClearTutorialMessage { get { return _terms["ClearTutorialMessage"]; } }
		public string ClearQuestMessage { get { return _terms["ClearQuestMessage"]; } }
		public string MaxRegisterCountMessage { get { return _terms["MaxRegisterCountMessage"]; } }
		public string NoVacancyDirection { get { return _terms["NoVacancyDirection"]; } }
		public string GameEscapeDialogTitle { get { return _terms["GameEscapeDialogTitle"]; } }
		public string GameEscapeDialogMessage { get { return _terms["GameEscapeDialogMessage"]; } }
		public string ReturnTitleDialogTitle { get { return _terms["ReturnTitleDialogTitle"]; } }
		public string ReturnTitleDialogMessage { get { return _terms["ReturnTitleDialogMessage"]; } }
		public string NetworkError { get { return _terms["NetworkError"]; } }
		public string GameLoginErrorMessage { get { return _terms["GameLoginErrorMessage"]; } }
		public string InvalidServerResponseMessage { get { return _terms["InvalidServerResponseMessage"]; } }
		public string MobageAuthorizeError { get { return _terms["MobageAuthorizeError"]; } }
		public string MobageNewStartMessage { get { return _terms["MobageNewStartMessage"]; } }
		public string MobageAlredyLoginMessage { get { return _terms["MobageAlredyLoginMessage"]; } }
		public string MobageLoginCompleteMessage { get { return _terms["MobageLoginCompleteMessage"]; } }
		public string ScrollPagerMessageBeforeFlicking { get { return _terms["ScrollPagerMessageBeforeFlicking"]; } }
		public string ScrollPagerMessageAfterFlicking { get { return _terms["ScrollPagerMessageAfterFlicking"]; } }
		public string ConfirmInitCard { get { return _terms["ConfirmInitCard"]; } }
		public string CastleDirection { get { return _terms["CastleDirection"]; } }
		/// <summary>
		/// Properties without a note behave exactly like the annotated ones around them; notes
		/// describe intended text only, and nothing in the class checks that a loaded value
		/// resembles them.
		/// </summary>
		public string TransferAccount { get { return _terms["TransferAccount"]; } }
		// 城崩れ
		public string Destruction { get { return _terms["Destruction"]; } }
		public string CancelConfirmation { get { return _terms["CancelConfirmation"]; } }
		// セットする
		public string Set { get { return _terms["Set"]; } }
		// サイトに移動
		public string GotoSite { get { return _terms["GotoSite"]; } }
		// BOを再取得
		public string ReloadChargeCPList { get { return _terms["ReloadChargeCPList"]; } }
		// 【テスト版】紛失
		public string Lost { get { return _terms["Lost"]; } }
		// 【テスト版】購入確認
		public string ConfirmPayment { get { return _terms["ConfirmPayment"]; } }
		// 移転による購入確認
		public string MoveConfirmPayment { get { return _terms["MoveConfirmPayment"]; } }
		// 【テスト版】復元確認
		public string ConfirmRestoreTransaction { get { return _terms["ConfirmRestoreTransaction"]; } }
		// 復元で何も起きない場合に表示するエラー文言
		public string NoRestoreItem { get { return _terms["NoRestoreItem"]; } }
		// CP購入完了時のメッセージ
		public string ChargeCPComplete { get { return _terms["ChargeCPComplete"]; } }
		// IABv3使用不可の場合のインフォメーションメッセージ
		public string NoticeIABv3NotUsableInfo { get { return _terms["NoticeIABv3NotUsableInfo"]; } }
		// 削除対象に関する文言の表示
		public string DeleteResopondMessage { get { return _terms["DeleteResopondMessage"]; } }
		// 在庫上限に関する文言の表示
		public string LimitStockMessage { get { return _terms["LimitStockMessage"]; } }
		// 予約在庫文言の表示
		public string ReserveStockResopondMessage { get { return _terms["ReserveStockResopondMessage"]; } }
		// 所要時間
		public string RequiredTime { get { return _terms["RequiredTime"]; } }
		/// <summary>
		/// Account and registration messages need one line each; a message missing from the loaded
		/// text causes an exception on the read, not a blank dialog.
		/// </summary>
		public string FailedRegisterContinuationMessage { get { return _terms["FailedRegisterContinuationMessage"]; } }
		public string NewGameStartMessage { get { return _terms["NewGameStartMessage"]; } }
		public string NotExsistAcountMessage { get { return _terms["NotExsistAcountMessage"]; } }
		public string NewLoginActivationAuthMessage { get { return _terms["NewLoginActivationAuthMessage"]; } }
		public string AlreadyLoginActivationAuthMessage { get { return _terms["AlreadyLoginActivationAuthMessage"]; } }
		public string GameExitDialogMessage { get { return _terms["GameExitDialogMessage"]; } }
		public string GameForceExitDialogMessage { get { return _terms["GameForceExitDialogMessage"]; } }
		public string ConfirmRegistrationOfBirthdate { get { return _terms["ConfirmRegistrationOfBirthdate"]; } }
		public string CompleteRegistrationOfBirthdate { get { return _terms["CompleteRegistrationOfBirthdate"]; } }
		public string NoncompliantWarning { get { return _terms["NoncompliantWarning"]; } }
		#region CommonParameterView
		/// <summary>
		/// Region markers only group the source. Every property in this and the following regions
		/// reads the same dictionary and shares the same missing-key behaviour.
		/// </summary>
		public string Parameter { get { return _terms["Parameter"]; } }
		public string CombatPower { get { return _terms["CombatPower"]; } }
		public string TotalCombatPower { get { return _terms["TotalCombatPower"]; } }
		public string HP { get { return _terms["HP"]; } }
		public string MP { get { return _terms["MP"]; } }
		public string AttackPoint { get { return _terms["AttackPoint"]; } }
		public string SpeedPoint { get { return _terms["SpeedPoint"]; } }
		public string MovePoint { get { return _terms["MovePoint"]; } }
		public string DestroyPower { get { return _terms["DestroyPower"]; } }
		public string ServantCount { get { return _terms["ServantCount"]; } }
		public string UnionCount { get { return _terms["UnionCount"]; } }
		/// <summary>
		/// MaxHP and HP, and MaxMP and MP, are four distinct keys; no property falls back to a
		/// sibling when its own key is absent.
		/// </summary>
		public string MaxHP { get { return _terms["MaxHP"]; } }
		public string MaxMP { get { return _terms["MaxMP"]; } }
		public string BaseAttackPoint { get { return _terms["BaseAttackPoint"]; } }
		public string BaseSpeedPoint { get { return _terms["BaseSpeedPoint"]; } }
		/// <summary>
		/// The Base parameter labels are separate from the plain labels above, such as MovePoint;
		/// changing one entry in the definition text does not change the other.
		/// </summary>
		public string BaseMoveSpeed { get { return _terms["BaseMoveSpeed"]; } }
		public string BaseDestroyBuilding { get { return _terms["BaseDestroyBuilding"]; } }
		public string DisplayResistance { get { return _terms["DisplayResistance"]; } }
		public string HideResistance { get { return _terms["HideResistance"]; } }
		public string Deployment { get { return _terms["Deployment"]; } }
		public string UnDeployment { get { return _terms["UnDeployment"]; } }
		public string Morale { get { return _terms["Morale"]; } }
		#endregion
		#region CommonLevelView
		/// <summary>
		/// Level and experience labels are looked up independently; EXPPlus and EXP are two keys,
		/// not one key with a suffix added here.
		/// </summary>
		public string Lv { get { return _terms["Lv"]; } }
		public string EXPPlus { get { return _terms["EXPPlus"]; } }
		public string EXP { get { return _terms["EXP"]; } }
		public string RecoveryRemainingTime { get { return _terms["RecoveryRemainingTime"]; } }
		public string WarRecoveryRemainingTime { get { return _terms["WarRecoveryRemainingTime"]; } }
		public string RecoveryRemainingWarning { get { return _terms["RecoveryRemainingWarning"]; } }
		public string DisplayOnlyBaseParameter { get { return _terms["DisplayOnlyBaseParameter"]; } }
		public string DisplayIncludingBonusParameter { get { return _terms["DisplayIncludingBonusParameter"]; } }
		#endregion
		#region CommonCardStatus
		/// <summary>
		/// Skill, SkillText and SkillDetail elsewhere in the table are three separate keys;
		/// supplying only one leaves the others throwing.
		/// </summary>
		public string Skill { get { return _terms["Skill"]; } }
		public string Ability { get { return _terms["Ability"]; } }
		public string Resistance { get { return _terms["Resistance"]; } }
		public string AbilityRank { get { return _terms["AbilityRank"]; } }
		public string SkillAndAbility { get { return _terms["SkillAndAbility"]; } } //  SKILL＆ABILITY
		#endregion
		/// <summary>
		/// From here the properties return to the outer Table region but behave no differently from
		/// those inside the nested regions.
		/// </summary>
		public string ToNextLevel { get { return _terms["ToNextLevel"]; } }
		public string City { get { return _terms["City"]; } }		//城
		/// <summary>
		/// Map and construction labels follow. Each is one dictionary read per access, so calling a
		/// property repeatedly in a loop repeats the hash lookup each time.
		/// </summary>
		public string MoveToMap { get { return _terms["MoveToMap"]; } }
		public string Construction { get { return _terms["Construction"]; } }
		public string AcceptableConstructionVillage { get { return _terms["AcceptableConstructionVillage"]; } }
		public string LevelUpFacility { get { return _terms["LevelUpFacility"]; } }
		public string PrepareExtensionFacility { get { return _terms["PrepareExtensionFacility"]; } }
		public string RebuildFacility { get { return _terms["RebuildFacility"]; } }
		public string PrepareRebuildFacility { get { return _terms["PrepareRebuildFacility"]; } }
		public string DestructionFacility { get { return _terms["DestructionFacility"]; } }
		public string ReturnToTerritory { get { return _terms["ReturnToTerritory"]; } }
		public string ChangeVillage { get { return _terms["ChangeVillage"]; } }
		public string BuildAcceptable { get { return _terms["BuildAcceptable"]; } }
		public string BuildingNow { get { return _terms["BuildingNow"]; } }
		public string RemainingTime { get { return _terms["RemainingTime"]; } }
		// 建設時間：%d時間%d分
		public string ConstructionTime { get { return _terms["ConstructionTime"]; } }
		/// <summary>
		/// Where the neighbouring notes show %d markers, the returned text still contains them:
		/// this class substitutes nothing, and string.Format does not recognise %d, so such markers
		/// have to be replaced by the caller.
		/// </summary>
		public string CancelConstruction { get { return _terms["CancelConstruction"]; } }
		//建設確認
		public string BuildFacilityConfirmation { get { return _terms["BuildFacilityConfirmation"]; } }
		//拡張確認
		public string ExtendFacilityConfirmation { get { return _terms["ExtendFacilityConfirmation"]; } }
		//建て替え確認
		public string RebuildFacilityConfirmation { get { return _terms["RebuildFacilityConfirmation"]; } }
		//CP使用拡張確認
		public string ChargeExtendFacilityConfirmation { get { return _terms["ChargeExtendFacilityConfirmation"]; } }
		//CP使用建て替え確認
		public string ChargeRebuildFacilityConfirmation { get { return _terms["ChargeRebuildFacilityConfirmation"]; } }
		//CP使用建設確認
		public string ChargeBuildFacilityConfirmation { get { return _terms["ChargeBuildFacilityConfirmation"]; } }
		//領地確認
		public string AcceptableVillageConfirmation { get { return _terms["AcceptableVillageConfirmation"]; } }
		//今すぐ完了確認
		public string FinishConstructionNowConfirmation { get { return _terms["FinishConstructionNowConfirmation"]; } }
		//帰還確認
		public string ReturnTroopsNowConfirmation { get { return _terms["ReturnTroopsNowConfirmation"]; } }
		//帰還成功
		public string ReturnTroopsNowSuccess { get { return _terms["ReturnTroopsNowSuccess"]; } }
		//城崩れ確認
		public string DestroyFacilityConfirmation { get { return _terms["DestroyFacilityConfirmation"]; } }
		/// <summary>
		/// FacilityQueueCancelText and FacilityQueueCancelAfterText are separate keys, so the
		/// before and after texts can differ and each must be defined.
		/// </summary>
		public string FacilityQueueCancelText { get { return _terms["FacilityQueueCancelText"]; } }
		public string FacilityQueueCancelAfterText { get { return _terms["FacilityQueueCancelAfterText"]; } }
		/// <summary>
		/// The Is-prefixed keys from here down only supply texts; no state is checked by these
		/// properties.
		/// </summary>
		public string IsLevelMax { get { return _terms["IsLevelMax"]; } }
		public string IsBuildQueueMax { get { return _terms["IsBuildQueueMax"]; } }
		public string IsBuilding { get { return _terms["IsBuilding"]; } }
		public string IsDestroying { get { return _terms["IsDestroying"]; } }
		public string RequiredResources { get { return _terms["RequiredResources"]; } }
		public string ScarcityOfResources { get { return _terms["ScarcityOfResources"]; } }
		/// <summary>
		/// These build-condition texts come back exactly as loaded; any count or name to be shown
		/// with them is combined elsewhere.
		/// </summary>
		public string IsBuildCountMax { get { return _terms["IsBuildCountMax"]; } }
		public string CanBuildExceptHomeVillage { get { return _terms["CanBuildExceptHomeVillage"]; } }
		public string CanBuildOnlyHomeVillage { get { return _terms["CanBuildOnlyHomeVillage"]; } }
		public string ThisVillageChanging { get { return _terms["ThisVillageChanging"]; } }
		public string CastleFallEnd { get { return _terms["CastleFallEnd"]; } }
		public string EnableRebuild { get { return _terms["EnableRebuild"]; } }
		/// <summary>
		/// StayingPowerForVillage and the StayingPower key further down are different entries; one
		/// does not stand in for the other.
		/// </summary>
		public string StayingPowerForVillage { get { return _terms["StayingPowerForVillage"]; } }
		public string RequiredFacilityCount { get { return _terms["RequiredFacilityCount"]; } }
		public string SameVillage { get { return _terms["SameVillage"]; } }
		/// <summary>
		/// RequiredFacility and RequiredFacilityForDependence are independent lookups even though
		/// one name contains the other.
		/// </summary>
		public string RequiredFacility { get { return _terms["RequiredFacility"]; } }
		public string RequiredFacilityForDependence { get { return _terms["RequiredFacilityForDependence"]; } }
		public string CanNotBuildForDependance { get { return _terms["CanNotBuildForDependance"]; } }
		// 名前を変更
		public string ChangeVillageName { get { return _terms["ChangeVillageName"]; } }
		// 次の文字を使って変更できます：探検隊
		public string InputVillageNameDialogText { get { return _terms["InputVillageNameDialogText"]; } }
		// 融合
		public string Union { get { return _terms["Union"]; } }
		/// <summary>
		/// Union screen labels begin here. Each is a whole-name lookup; the class never
		/// concatenates a prefix with a suffix to build a key.
		/// </summary>
		public string UnionHistory { get { return _terms["UnionHistory"]; } }
		public string UnionCalc { get { return _terms["UnionCalc"]; } }
		public string UnionResult { get { return _terms["UnionResult"]; } }
		/// <summary>
		/// Cost is a single short label; the cost figure itself never passes through this class.
		/// </summary>
		public string Cost { get { return _terms["Cost"]; } }
		// 素材
		public string Material { get { return _terms["Material"]; } }
		// 親カード
		public string BaseCardLabel { get { return _terms["BaseCardLabel"]; } }
		// ランダム
		public string Random { get { return _terms["Random"]; } }
		// スキル
		public string SkillText { get { return _terms["SkillText"]; } }
		// 所持カード
		public string CardCount { get { return _terms["CardCount"]; } }
		// 所持数：%d / %d
		public string RemainingCardN { get { return _terms["RemainingCardN"]; } }
		//Rarity
		//表示テキスト
		public string Rarity { get { return _terms["Rarity"]; } }
		/// <summary>
		/// Seven rarity-name keys, each looked up by its full name. Nothing here maps a rarity
		/// value to a key, so selecting one by number needs a mapping elsewhere, unlike
		/// GetDuelOrder further down.
		/// </summary>
		public string RarityCommon { get { return _terms["RarityCommon"]; } }
		public string RarityUnCommon { get { return _terms["RarityUnCommon"]; } }
		public string RarityRare { get { return _terms["RarityRare"]; } }
		public string RaritySuperRare { get { return _terms["RaritySuperRare"]; } }
		public string RarityUltraRare { get { return _terms["RarityUltraRare"]; } }
		public string RarityGeruRare { get { return _terms["RarityGeruRare"]; } }
		public string RarityArousal { get { return _terms["RarityArousal"]; } }
		//Element
		//表示テキスト
		public string ElementFire { get { return _terms["ElementFire"]; } }
		/// <summary>
		/// Element names use the same whole-name lookup; the six element keys are all required
		/// independently.
		/// </summary>
		public string ElementWater { get { return _terms["ElementWater"]; } }
		public string ElementWind { get { return _terms["ElementWind"]; } }
		public string ElementEarth { get { return _terms["ElementEarth"]; } }
		public string ElementLight { get { return _terms["ElementLight"]; } }
		public string ElementDark { get { return _terms["ElementDark"]; } }
		// パラメーターを表示する
		public string CardDetail { get { return _terms["CardDetail"]; } }
		//使用したカードは削除されます
		public string DeletedMaterialCardsAfterUnion { get { return _terms["DeletedMaterialCardsAfterUnion"]; } }
		// 限界突破
		public string LimitBreak { get { return _terms["LimitBreak"]; } }
		// ▼現在無効のため非表示となっているスキルを含みます▼　※有効に設定すると改めて表示されます
		public string LimitBreakInvalidMessage { get { return _terms["LimitBreakInvalidMessage"]; } }
		// ※アクティブスキルを追加することはできません
		public string AlreadyAddActiveSkillMessage { get { return _terms["AlreadyAddActiveSkillMessage"]; } }
		// 限界突破状態が一致していません。
		public string LimitBreakMismatchedMessage { get { return _terms["LimitBreakMismatchedMessage"]; } }
		// 進化状態が一致していません。
		public string ArousalMismatchedMessage { get { return _terms["ArousalMismatchedMessage"]; } }
		// スキル限界突破状態が一致していません。
		public string SkillLimitBreakMismatchedMessage { get { return _terms["SkillLimitBreakMismatchedMessage"]; } }
		// スキル融合の素材カードを設定下さい。
		public string NotSetSkillUnionMaterialCardMessage { get { return _terms["NotSetSkillUnionMaterialCardMessage"]; } }
		// 進化素材カードを設定してください。
		public string NotSetArousalMaterialCardMessage { get { return _terms["NotSetArousalMaterialCardMessage"]; } }
		// スキル限界突破素材カードを設定下さい。
		public string NotSetSkillLimitBreakMaterialCardMessage { get { return _terms["NotSetSkillLimitBreakMaterialCardMessage"]; } }
		// 素材カードを除外する事で素材カードのコストの合計が%d以下となり、出兵数の合計が%d以下となります。
		public string CardOverCostAndTroopMessage { get { return _terms["CardOverCostAndTroopMessage"]; } }
		// このカードにスキルを追加します。\r\n本当に追加しますか？
		public string SkillLimitBreakConfirmDialogMessage { get { return _terms["SkillLimitBreakConfirmDialogMessage"]; } }
		// スキルをタッチすると\r\n選択することができます
		public string SkillLimitBreakTipsMesasge { get { return _terms["SkillLimitBreakTipsMesasge"]; } }
		// 選択中のスキル
		public string NowSelectedSkill { get { return _terms["NowSelectedSkill"]; } }
		// 限界突破後のスキル
		public string SkillAfterLimitBreak { get { return _terms["SkillAfterLimitBreak"]; } }
		// Warning DECK
		public string DeckWarningShortageRequiredHpMessage { get { return _terms["DeckWarningShortageRequiredHpMessage"]; } }
		// 融合するカードが設定されていません。
		public string UnionCardNotSetWarningMessage { get { return _terms["UnionCardNotSetWarningMessage"]; } }
		// 「所持カード」から設定してください。
		public string UnionCardNotFoundRecommend { get { return _terms["UnionCardNotFoundRecommend"]; } }
		// 【%d / %d】で融合計算を実行します。\rこの融合計算実行でポイントがかかります。
		public string UnionCalcConfirm { get { return _terms["UnionCalcConfirm"]; } }
		// 進化可能になります
		public string UnionCalcConfirmArousal { get { return _terms["UnionCalcConfirmArousal"]; } }
		// レアリティの高いカードが混じっています。\rこのまま融合計算を実行しますか？
		public string UnionInPossessionRarityWarningMessage { get { return _terms["UnionInPossessionRarityWarningMessage"]; } }
		// 限界突破済みのカードが混じっています。\リ進化状態が戻ってしまいますが、\rこのまま融合計算を実行しますか？
		public string UnionInPossessionLimitBreakWarningMessage { get { return _terms["UnionInPossessionLimitBreakWarningMessage"]; } }
		// 出兵数カウントが高いカードが混じっています。\rこのまま融合計算を実行しますか？
		public string UnionInPossessionTroopsWarningMessage { get { return _terms["UnionInPossessionTroopsWarningMessage"]; } }
		// スキルやステータスが高いカードが混じっています。\rこのまま融合計算を実行しますか？
		public string UnionInPossessionSkillWarningMessage { get { return _terms["UnionInPossessionSkillWarningMessage"]; } }
		// 限界突破カウント
		public string UnionInPossessionLimitBreakCount { get { return _terms["UnionInPossessionLimitBreakCount"]; } }
		// 【融合】限界突破カード
		public string UnionLimitBreakCard { get { return _terms["UnionLimitBreakCard"]; } }
		/// <summary>
		/// Entries between annotated ones are read the same way; leaving any of them out of the
		/// definition text makes only that property throw.
		/// </summary>
		public string SelectLimitBreakSkill { get { return _terms["SelectLimitBreakSkill"]; } }
		// 使用するカードに【%s】がありますが\rその還元はありません。
		public string UnionLostTroop { get { return _terms["UnionLostTroop"]; } }
		// 使用するカードに【%s】がありますが\rその還元はありません。
		public string UnionLostRarerity { get { return _terms["UnionLostRarerity"]; } }
		// 継承先の【親カード】が持つスキルは\r出現しないため、スキルは継承されません。
		public string UnionLostSkill { get { return _terms["UnionLostSkill"]; } }
		// 素材カードが設定されていない\rカード融合画面に戻ります。
		public string UnionLostCard { get { return _terms["UnionLostCard"]; } }
		/// <summary>
		/// Union level-up messages: the Single variant is its own key and is not produced by
		/// trimming the plural message.
		/// </summary>
		public string UnionLevelUpStartMessage { get { return _terms["UnionLevelUpStartMessage"]; } }
		public string UnionLevelUpStartSingleMessage { get { return _terms["UnionLevelUpStartSingleMessage"]; } }
		public string UnionLevelUpFinishMessage { get { return _terms["UnionLevelUpFinishMessage"]; } }
		public string UnionPointSelectionMessage { get { return _terms["UnionPointSelectionMessage"]; } }
		/// <summary>
		/// The SP and Payment selections are two keys; whichever the caller reads must be present.
		/// </summary>
		public string UnionPointSelectionSP { get { return _terms["UnionPointSelectionSP"]; } }
		public string UnionPointSelectionPayment { get { return _terms["UnionPointSelectionPayment"]; } }
		public string UnionSelectTheSkillMessage { get { return _terms["UnionSelectTheSkillMessage"]; } }
		public string UnionSubmitAddSkillButton { get { return _terms["UnionSubmitAddSkillButton"]; } }
		public string UnionLevelUpCardStatusMessage { get { return _terms["UnionLevelUpCardStatusMessage"]; } }
		public string UnionAddSkillStartChallenge { get { return _terms["UnionAddSkillStartChallenge"]; } }
		/// <summary>
		/// The Chance and Chance2 pairs for SP and CP are four distinct keys; the numeral is
		/// literal key text, not an index.
		/// </summary>
		public string UnionAddSkillSPChance { get { return _terms["UnionAddSkillSPChance"]; } }
		public string UnionAddSkillCPChance { get { return _terms["UnionAddSkillCPChance"]; } }
		public string UnionAddSkillSPChance2 { get { return _terms["UnionAddSkillSPChance2"]; } }
		public string UnionAddSkillCPChance2 { get { return _terms["UnionAddSkillCPChance2"]; } }
		public string UnionEndCautionLostCard { get { return _terms["UnionEndCautionLostCard"]; } }
		/// <summary>
		/// Failure, success and great-success results for plain union and for skill addition come
		/// to six keys, all looked up by name.
		/// </summary>
		public string UnionFailureMessage { get { return _terms["UnionFailureMessage"]; } }
		public string UnionSuccessMessage { get { return _terms["UnionSuccessMessage"]; } }
		public string UnionGreatSuccessMessage { get { return _terms["UnionGreatSuccessMessage"]; } }
		public string UnionAddSkillFailureMessage { get { return _terms["UnionAddSkillFailureMessage"]; } }
		public string UnionAddSkillSuccessMessage { get { return _terms["UnionAddSkillSuccessMessage"]; } }
		public string UnionAddSkillGreatSuccessMessage { get { return _terms["UnionAddSkillGreatSuccessMessage"]; } }
		/// <summary>
		/// The rarity-level warning here is separate from the multi-level-up rarity warning below;
		/// each has its own line.
		/// </summary>
		public string UnionRarityLevelWarningMessage { get { return _terms["UnionRarityLevelWarningMessage"]; } }
		// 連続融合で融合できないカードのレア度
		// SR以上は融合できない
		public string UnionMultiLevelUpRarityWarningMessage { get { return _terms["UnionMultiLevelUpRarityWarningMessage"]; } }
		/// <summary>
		/// Remaining union texts follow the same pattern: exact key, thrown exception if absent.
		/// </summary>
		public string UnionMultiLevelUpMaxParameterWarningMessage { get { return _terms["UnionMultiLevelUpMaxParameterWarningMessage"]; } }
		public string UnionCostPoint { get { return _terms["UnionCostPoint"]; } }
		public string UnionTips { get { return _terms["UnionTips"]; } }
		public string UnionSkillChangedMessage { get { return _terms["UnionSkillChangedMessage"]; } }
		public string UnionChangedSkill { get { return _terms["UnionChangedSkill"]; } }
		// 【融合】
		public string Deck { get { return _terms["Deck"]; } }
		/// <summary>
		/// BaseUnion and Union are separate keys despite the shared word.
		/// </summary>
		public string BaseUnion { get { return _terms["BaseUnion"]; } }
		// スキルを継承する
		public string SkillFromUnion { get { return _terms["SkillFromUnion"]; } }
		/// <summary>
		/// SkillAddUnion and its Confirm variant are two lines in the definition text.
		/// </summary>
		public string SkillAddUnion { get { return _terms["SkillAddUnion"]; } }
		public string SkillAddUnionConfirm { get { return _terms["SkillAddUnionConfirm"]; } }
		// ポイントが足りません。
		public string PointIsNotEnough { get { return _terms["PointIsNotEnough"]; } }
		/// <summary>
		/// Four Necessary point labels differ only by suffix; a typo in any suffix in the
		/// definition text leaves that property throwing.
		/// </summary>
		public string NecessaryCPoint { get { return _terms["NecessaryCPoint"]; } }
		public string NecessaryPoint { get { return _terms["NecessaryPoint"]; } }
		public string NecessarySP { get { return _terms["NecessarySP"]; } }
		public string NecessaryCP { get { return _terms["NecessaryCP"]; } }
		// 選択した素材を\r使用してこのカードを融合します。
		public string WannaUnion { get { return _terms["WannaUnion"]; } }
		/// <summary>
		/// The First and Last part keys are two entries; putting a list of cards between them is
		/// left to the caller, and each must be present or its own read throws.
		/// </summary>
		public string FollowingCardsListForUnionFirstPart { get { return _terms["FollowingCardsListForUnionFirstPart"]; } }
		public string FollowingCardsListForUnionLastPart { get { return _terms["FollowingCardsListForUnionLastPart"]; } }
		public string LevelUpFromUnion { get { return _terms["LevelUpFromUnion"]; } }
		// カードのレベルが設定した\rレベルに達していません。
		public string CardLevelIs { get { return _terms["CardLevelIs"]; } }
		// カードのスキルレベルが\rWまたはXになっていません。
		public string SkillLevelIs { get { return _terms["SkillLevelIs"]; } }
		// カードが融合限界に達しています
		public string CardUnionSetLimit { get { return _terms["CardUnionSetLimit"]; } }
		// 融合限界数（9）に達しています
		public string CannotUnionSkillsNumMax { get { return _terms["CannotUnionSkillsNumMax"]; } }
		// 条件を満たすスキルが
		// 融合対象カードにありません
		public string CannotUnionSkillsNoCandidate { get { return _terms["CannotUnionSkillsNoCandidate"]; } }
		/// <summary>
		/// CardUnionSetTraining sits beside CardUnionSetLimit above but is looked up independently.
		/// </summary>
		public string CardUnionSetTraining { get { return _terms["CardUnionSetTraining"]; } }
		// 保護カードが混じっています。
		public string ProtectedCardWarningMessage { get { return _terms["ProtectedCardWarningMessage"]; } }
		// 次のカードを売却します。\r売却しますか？
		public string SellCardMessage { get { return _terms["SellCardMessage"]; } }
		// カードを売却しました。
		public string SellCardCompletedMessage { get { return _terms["SellCardCompletedMessage"]; } }
		// 高位レアリティのカードが\r混じっています。\r売却してもよろしいですか？
		public string SellCardRarityWarningMessage { get { return _terms["SellCardRarityWarningMessage"]; } }
		// 融合済みのカードが\r混じっています。\r売却してもよろしいですか？
		public string SellCardUnionWarningMessage { get { return _terms["SellCardUnionWarningMessage"]; } }
		// 鍛錬済みのカードが\r混じっています。\r売却してもよろしいですか？
		public string SellCardTrainWarningMessage { get { return _terms["SellCardTrainWarningMessage"]; } }
		// セット済みのカードが\r混じっています。\r売却してもよろしいですか？
		public string SellCardDeckSetWarningMessage { get { return _terms["SellCardDeckSetWarningMessage"]; } }
		// 「カードを売却」ボタンを
		// タッチしてください
		public string SellCardErrorMessage { get { return _terms["SellCardErrorMessage"]; } }
		// 少なくとも１枚は\r選択してください
		public string SellCardErrorMessageHasOne { get { return _terms["SellCardErrorMessageHasOne"]; } }
		// 素材カードは売却出来ません
		public string SellCardErrorMessageIsMaterial { get { return _terms["SellCardErrorMessageIsMaterial"]; } }
		// 素材カードとして使用
		public string UseAsMaterial { get { return _terms["UseAsMaterial"]; } }
		// 親カード
		public string BaseCard { get { return _terms["BaseCard"]; } }
		// 素材カード
		public string MaterialCard { get { return _terms["MaterialCard"]; } }
		/// <summary>
		/// SP and CP status labels are separate keys, so each point type can carry its own wording.
		/// </summary>
		public string NotEnoughSP { get { return _terms["NotEnoughSP"]; } }
		public string CurrentSP { get { return _terms["CurrentSP"]; } }
		public string CurrentCP { get { return _terms["CurrentCP"]; } }
		public string CostUpButton { get { return _terms["CostUpButton"]; } }
		public string PictureBoxButton { get { return _terms["PictureBoxButton"]; } }
		public string CostUpMessage { get { return _terms["CostUpMessage"]; } }
		public string CostUpDialogDeckCostText { get { return _terms["CostUpDialogDeckCostText"]; } }
		/// <summary>
		/// Heading keys use two-digit suffixes 01 to 03, so a key built as CostUpDialogHead1 would
		/// not match; these entries are read only by fixed name here.
		/// </summary>
		public string CostUpDialogHead01 { get { return _terms["CostUpDialogHead01"]; } }
		public string CostUpDialogHead02 { get { return _terms["CostUpDialogHead02"]; } }
		public string CostUpDialogHead03 { get { return _terms["CostUpDialogHead03"]; } }
		public string CostUpDialogWarningText { get { return _terms["CostUpDialogWarningText"]; } }
		/// <summary>
		/// PurchaseChargeItem and PurchaseChargeItemCompleted further down are separate keys for
		/// the two stages.
		/// </summary>
		public string PurchaseChargeItem { get { return _terms["PurchaseChargeItem"]; } }
		// %dコインを購入し\r発動させますか？
		public string PurchaseMessage { get { return _terms["PurchaseMessage"]; } }
		// %dコインを購入し\r有効期限を%d日延長させますか？
		public string PurchaseExtendedMessage { get { return _terms["PurchaseExtendedMessage"]; } }
		/// <summary>
		/// These shop labels are plain lookups; no price or amount is joined to them here.
		/// </summary>
		public string MedalShopButton { get { return _terms["MedalShopButton"]; } }
		public string DeckCostUp { get { return _terms["DeckCostUp"]; } }
		// （1週間）
		public string DeckCostUpComment { get { return _terms["DeckCostUpComment"]; } }
		// 所持コイン+無料コイン
		public string TotalCurrentCPAndFreeCP { get { return _terms["TotalCurrentCPAndFreeCP"]; } }
		// チャージアイテムの\r有効期限
		public string ChargeItemEndTime { get { return _terms["ChargeItemEndTime"]; } }
		// ワールドの\r終了まで
		public string WorldEndTime { get { return _terms["WorldEndTime"]; } }
		// 鉱石追加\r有効期限は%d日
		public string ChargeItemAddCost { get { return _terms["ChargeItemAddCost"]; } }
		/// <summary>
		/// The digits are literal parts of the key names; the number of days in the returned text
		/// is whatever the loaded value says, not derived from the key.
		/// </summary>
		public string ChargeItem7days { get { return _terms["ChargeItem7days"]; } }
		public string ChargeItem30days { get { return _terms["ChargeItem30days"]; } }
		public string PurchaseChargeItemCompleted { get { return _terms["PurchaseChargeItemCompleted"]; } }

		/// <summary>
		/// Medal exchange texts start here; each is fetched by whole name with the same throwing
		/// lookup.
		/// </summary>
		public string MedalPrizeHistory { get { return _terms["MedalPrizeHistory"]; } }
		// 女神メダル
		public string GoddessMedal { get { return _terms["GoddessMedal"]; } }
		// 交換でメダルが%d枚獲得できます。\r本当に交換しますか？
		public string GoddessMedalCount { get { return _terms["GoddessMedalCount"]; } }
		/// <summary>
		/// MedalCount, RemainExchanges, InfinityExchanges and RequireMedal are four labels; which
		/// one appears is decided by callers.
		/// </summary>
		public string MedalCount { get { return _terms["MedalCount"]; } }
		public string RemainExchanges { get { return _terms["RemainExchanges"]; } }
		public string InfinityExchanges { get { return _terms["InfinityExchanges"]; } }
		public string RequireMedal { get { return _terms["RequireMedal"]; } }
		// メダル交換所
		public string MedalPrizeExchange { get { return _terms["MedalPrizeExchange"]; } }
		// 交換でメダルが%d枚獲得できます。\r本当に交換しますか？
		public string GoddessMedalMessage { get { return _terms["GoddessMedalMessage"]; } }
		// 交換すると%dメダルが無くなります。\r本当に交換しますか？
		public string ConfirmMedalExchangeMessage { get { return _terms["ConfirmMedalExchangeMessage"]; } }
		// メダル数が足りません。
		public string ShortageMedalExchangeMessage { get { return _terms["ShortageMedalExchangeMessage"]; } }
		// 景品の省略表示
		public string DisplayPrize { get { return _terms["DisplayPrize"]; } }
		// 景品の合算表示
		public string MedalExchangeSummary { get { return _terms["MedalExchangeSummary"]; } }
		// 交換できる景品がありません
		public string NoMedalPrize { get { return _terms["NoMedalPrize"]; } }
		// チャージアイテムを使用すると【兵数：%2d体】融合後も\r変化しません。
		public string InvalidAddCost { get { return _terms["InvalidAddCost"]; } }
		// 兵のみ
		public string CardTroopCount { get { return _terms["CardTroopCount"]; } }

		// %d枚のカードを売却してもよろしいですか？
		public string NumberOfCards { get { return _terms["NumberOfCards"]; } }
		// 選択中のカード:
		public string CardsSelected { get { return _terms["CardsSelected"]; } }
		// ページ: %d / %d
		public string NumberOfPage { get { return _terms["NumberOfPage"]; } }
		// 売却不可
		public string NotSoldItem { get { return _terms["NotSoldItem"]; } }
		// 並び替え
		public string SortOrderDialogText { get { return _terms["SortOrderDialogText"]; } }
		// 昇順に切り替え
		public string SortOrderAscButtonText { get { return _terms["SortOrderAscButtonText"]; } }
		// おすすめ順
		public string SortOrderRecommendText { get { return _terms["SortOrderRecommendText"]; } }
		// 入手順
		public string SortOrderAcquisitionText { get { return _terms["SortOrderAcquisitionText"]; } }
		// 属性順
		public string SortOrderElementText { get { return _terms["SortOrderElementText"]; } }
		// レアリティ：降順
		public string SortOrderRarityTextUp { get { return _terms["SortOrderRarityTextUp"]; } }
		// レアリティ：昇順
		public string SortOrderRarityTextDown { get { return _terms["SortOrderRarityTextDown"]; } }
		// 合体数：降順
		public string SortOrderUnionCountTextUp { get { return _terms["SortOrderUnionCountTextUp"]; } }
		// 合体数：昇順
		public string SortOrderUnionCountTextDown { get { return _terms["SortOrderUnionCountTextDown"]; } }
		// コスト：降順
		public string SortOrderCostTextUp { get { return _terms["SortOrderCostTextUp"]; } }
		// コスト：昇順
		public string SortOrderCostTextDown { get { return _terms["SortOrderCostTextDown"]; } }
		// 兵数：降順
		public string SortOrderTroopCountTextUp { get { return _terms["SortOrderTroopCountTextUp"]; } }
		// 兵数：昇順
		public string SortOrderTroopCountTextDown { get { return _terms["SortOrderTroopCountTextDown"]; } }
		// 戦闘力：降順(カード込)
		public string SortOrderCombatPowerTextUp { get { return _terms["SortOrderCombatPowerTextUp"]; } }
		// 戦闘力：昇順(カード込)
		public string SortOrderCombatPowerTextDown { get { return _terms["SortOrderCombatPowerTextDown"]; } }
		// 戦闘力：降順
		public string SortOrderCombatPowerOfOriginalTextUp { get { return _terms["SortOrderCombatPowerOfOriginalTextUp"]; } }
		// 戦闘力：昇順
		public string SortOrderCombatPowerOfOriginalTextDown { get { return _terms["SortOrderCombatPowerOfOriginalTextDown"]; } }
		// 攻撃力：降順(カード込)
		public string SortOrderAttackTextUp { get { return _terms["SortOrderAttackTextUp"]; } }
		// 攻撃力：昇順(カード込)
		public string SortOrderAttackTextDown { get { return _terms["SortOrderAttackTextDown"]; } }
		// 攻撃力：降順
		public string SortOrderAttackOfOriginalTextUp { get { return _terms["SortOrderAttackOfOriginalTextUp"]; } }
		// 攻撃力：昇順
		public string SortOrderAttackOfOriginalTextDown { get { return _terms["SortOrderAttackOfOriginalTextDown"]; } }
		// 速度：降順(カード込)
		public string SortOrderMoveTextUp { get { return _terms["SortOrderMoveTextUp"]; } }
		// 速度：昇順(カード込)
		public string SortOrderMoveTextDown { get { return _terms["SortOrderMoveTextDown"]; } }
		// 速度：降順
		public string SortOrderMoveOfOriginalTextUp { get { return _terms["SortOrderMoveOfOriginalTextUp"]; } }
		// 速度：昇順
		public string SortOrderMoveOfOriginalTextDown { get { return _terms["SortOrderMoveOfOriginalTextDown"]; } }
		// 破壊力：降順(カード込)
		public string SortOrderDestroyUp { get { return _terms["SortOrderDestroyUp"]; } }
		// 破壊力：昇順(カード込)
		public string SortOrderDestroyDown { get { return _terms["SortOrderDestroyDown"]; } }
		// 破壊力：降順
		public string SortOrderDestroyOfOriginalUp { get { return _terms["SortOrderDestroyOfOriginalUp"]; } }
		// 破壊力：昇順
		public string SortOrderDestroyOfOriginalDown { get { return _terms["SortOrderDestroyOfOriginalDown"]; } }
		// 士気：降順
		public string SortOrderMoraleUp { get { return _terms["SortOrderMoraleUp"]; } }
		// 士気：昇順
		public string SortOrderMoraleDown { get { return _terms["SortOrderMoraleDown"]; } }
		// スキル数：降順
		public string SortOrderSkillIdUp { get { return _terms["SortOrderSkillIdUp"]; } }
		// アビリティ数：降順
		// アビリティ数：昇順
		public string SortOrderAbilityRankDown { get { return _terms["SortOrderAbilityRankDown"]; } }
		/// <summary>
		/// Up and Down sort keys are independent entries; the class does not link the two
		/// directions of a pair, so each must be defined.
		/// </summary>
		public string SortOrderAbilityRankUp { get { return _terms["SortOrderAbilityRankUp"]; } }
		// スキル数：昇順
		public string SortOrderSkillIdDown { get { return _terms["SortOrderSkillIdDown"]; } }
		// 属性耐性：降順
		public string SortOrderElementResistanceUp { get { return _terms["SortOrderElementResistanceUp"]; } }
		// 属性耐性：昇順
		public string SortOrderElementResistanceDown { get { return _terms["SortOrderElementResistanceDown"]; } }
		// 移動速度：降順
		public string SortOrderSpeedUp { get { return _terms["SortOrderSpeedUp"]; } }
		// 値段の安い順：
		public string SortOrderPriceAscending { get { return _terms["SortOrderPriceAscending"]; } }
		// 値段の高い順：
		public string SortOrderPriceDescending { get { return _terms["SortOrderPriceDescending"]; } }
		// 消費交換所P順：
		public string SortOrderExchangeAscending { get { return _terms["SortOrderExchangeAscending"]; } }
		// 消費カード順：
		public string SortOrderCardAscending { get { return _terms["SortOrderCardAscending"]; } }
		// 消費チケット数順：
		public string SortOrderTicketAscending { get { return _terms["SortOrderTicketAscending"]; } }
		// 更新日時順
		public string SortOrderNewPrize { get { return _terms["SortOrderNewPrize"]; } }
		// チケット必要順
		public string SortOrderTicketPriority { get { return _terms["SortOrderTicketPriority"]; } }
		// リソース必要順
		public string SortOrderResourcePriority { get { return _terms["SortOrderResourcePriority"]; } }
		// その他
		public string SortOrderOther { get { return _terms["SortOrderOther"]; } }
		// 絞込
		public string FilterDialogText { get { return _terms["FilterDialogText"]; } }
		// ここに親カードを\rドラッグしてください。
		public string DragHereToBaseCard { get { return _terms["DragHereToBaseCard"]; } }
		// ここに素材カードを\rドラッグしてください。
		public string DragHereToMaterialCard { get { return _terms["DragHereToMaterialCard"]; } }
		// ここにカードを\rドラッグしてください。
		public string DragHereToCard { get { return _terms["DragHereToCard"]; } }
		// 並び替え対象のカードが\r見つかりません
		public string SortTargetNotFound { get { return _terms["SortTargetNotFound"]; } }
		// ここに設定するカードを
		// ドラッグしてください。
		public string DragHereToSetWarCards { get { return _terms["DragHereToSetWarCards"]; } }
		// レアリティの他にスキルが新規付与された可能性のあるカードが混じっています。
		public string WarningHighAbilityRankInMaterialCard { get { return _terms["WarningHighAbilityRankInMaterialCard"]; } }
		// 融合終了
		public string UnionComplete { get { return _terms["UnionComplete"]; } }
		/// <summary>
		/// This warning is read like the rest; adding a similar warning means adding both a
		/// property and a matching definition line.
		/// </summary>
		public string UnionSetCardWarningMessage { get { return _terms["UnionSetCardWarningMessage"]; } }
		// 通常融合時の能力アップ上限値
		// 親カードの能力値/1.4+基本ステータスアップ値の和
		// ただし、上限値は融合ベースカードの基本値*1.4（小数点以下切捨て）
		// 基本ステータスアップ値の上限値
		// ベースカードの基本ステータス*0.1（小数点以下切り捨て
		public string CommonUnionResultParameterUP { get { return _terms["CommonUnionResultParameterUP"]; } }
		// %sが進化可能になります
		public string CommonUnionResultArousalized { get { return _terms["CommonUnionResultArousalized"]; } }
		// のスキルを加算する可能性がある
		public string GonnaDeletedAfterUnion { get { return _terms["GonnaDeletedAfterUnion"]; } }
		// 下記のカードが融合素材になります
		public string WannaUnionFollowingCard { get { return _terms["WannaUnionFollowingCard"]; } }
		/// <summary>
		/// The skill variant of the following-card message is a different key from the plain one
		/// just above it.
		/// </summary>
		public string WannaSkillFromUnionFollowingCard { get { return _terms["WannaSkillFromUnionFollowingCard"]; } }
		// 取得するスキル
		public string GetSkill { get { return _terms["GetSkill"]; } }
		// 成功率
		public string SkillUnionSuccessRate { get { return _terms["SkillUnionSuccessRate"]; } }
		// 不要カードを選択していない
		public string LockedCard { get { return _terms["LockedCard"]; } }
		// 不要カードを選択した
		public string UnlockedCard { get { return _terms["UnlockedCard"]; } }
		// 選択したカードが
		// デッキにセットされていません。
		public string NotDeckSetMessage { get { return _terms["NotDeckSetMessage"]; } }
		// 選択したカードが
		// 親カードにセットされていません。
		public string NotBaseCardSetMessage { get { return _terms["NotBaseCardSetMessage"]; } }
		// スキル付与
		public string SkillOperateTitle { get { return _terms["SkillOperateTitle"]; } }
		// 操作
		public string SkillOperate { get { return _terms["SkillOperate"]; } }
		// 拠点がありません
		public string VillageNotFound { get { return _terms["VillageNotFound"]; } }
		// 推薦素材編成
		public string RecommendedMaterials { get { return _terms["RecommendedMaterials"]; } }
		// 進化する
		public string ArousalRevolutionDialogBeforeSkill { get { return _terms["ArousalRevolutionDialogBeforeSkill"]; } }
		// 進化カード
		public string ArousalRevolutionDialogAfterSkill { get { return _terms["ArousalRevolutionDialogAfterSkill"]; } }
		// 解化の秘薬を使用せずに進化します。
		public string ArousalRevolutionDialogDescription { get { return _terms["ArousalRevolutionDialogDescription"]; } }
		// 進化が成功しました。
		public string ArousalRevolutionDialogAfterSkillDescription { get { return _terms["ArousalRevolutionDialogAfterSkillDescription"]; } }
		// %sにレベルアップボーナスもついています。
		public string ArousalRevolutionDialogAfterSkillBonusExp { get { return _terms["ArousalRevolutionDialogAfterSkillBonusExp"]; } }
		// 選択したユニットを配置転換します。\n配置転換は現在いるところから\nカードが移動することです。\n\n本当にいいですか？
		public string UnitReturnConfirmMessage { get { return _terms["UnitReturnConfirmMessage"]; } }
		// %d/%d枚でカード融合が使用できます。
		public string UnionProgressBarText { get { return _terms["UnionProgressBarText"]; } }
		// 【履歴】
		public string History { get { return _terms["History"]; } }
		// 現在受信できるプレゼントはありません。
		public string NoPresentMessage { get { return _terms["NoPresentMessage"]; } }
		// プレゼントを受信します。\r本当によろしいですか？
		public string PresentReceiveConfirmMessage { get { return _terms["PresentReceiveConfirmMessage"]; } }
		// 受信する
		public string Receive { get { return _terms["Receive"]; } }
		// 一括受信
		public string ContinuousReceive { get { return _terms["ContinuousReceive"]; } }
		// プレゼントを選択して下さい。
		public string NotSelectPresent { get { return _terms["NotSelectPresent"]; } }
		// 受信するプレゼントの絞込みを行う際はタッチしてください。
		public string ContinuousReceiveItemSelect { get { return _terms["ContinuousReceiveItemSelect"]; } }
		// GR
		public string GR { get { return _terms["GR"]; } }
		// UR
		public string UR { get { return _terms["UR"]; } }
		// SR
		public string SR { get { return _terms["SR"]; } }
		// R
		public string R { get { return _terms["R"]; } }
		// UC
		public string UC { get { return _terms["UC"]; } }
		// チケット
		public string Ticket { get { return _terms["Ticket"]; } }
		// 資源
		public string Resource { get { return _terms["Resource"]; } }
		// その他
		public string Other { get { return _terms["Other"]; } }
		// プレゼントを受信しました。
		public string PresentReceivedMessage { get { return _terms["PresentReceivedMessage"]; } }
		/// <summary>
		/// Present-box warnings return fixed text; any count shown with them is combined by the
		/// caller.
		/// </summary>
		public string NotCardReceivedWaring { get { return _terms["NotCardReceivedWaring"]; } }
		public string ExcessResourceWarning { get { return _terms["ExcessResourceWarning"]; } }
		/// <summary>
		/// Picture-box filter captions: the Button and Text variants for rarity and cost are
		/// separate keys, four in all.
		/// </summary>
		public string PictureBoxRarityFilterButton { get { return _terms["PictureBoxRarityFilterButton"]; } }
		public string PictureBoxRarityFilterText { get { return _terms["PictureBoxRarityFilterText"]; } }
		public string PictureBoxElementFilterText { get { return _terms["PictureBoxElementFilterText"]; } }
		public string PictureBoxCostFilterButton { get { return _terms["PictureBoxCostFilterButton"]; } }
		public string PictureBoxCostFilterText { get { return _terms["PictureBoxCostFilterText"]; } }
		/// <summary>
		/// No-filter, collaboration exclusion, apply and empty-result texts are each one lookup.
		/// </summary>
		public string PictureBoxNoFilter { get { return _terms["PictureBoxNoFilter"]; } }
		public string PictureBoxExcludeCollaboFilter { get { return _terms["PictureBoxExcludeCollaboFilter"]; } }
		public string PictureBoxApplyFilter { get { return _terms["PictureBoxApplyFilter"]; } }
		public string PictureBoxNoResultOfFiltering { get { return _terms["PictureBoxNoResultOfFiltering"]; } }
		public string PictureBoxRewardList { get { return _terms["PictureBoxRewardList"]; } }
		/// <summary>
		/// The filtered and registered count labels are two entries; no count is inserted by this
		/// class.
		/// </summary>
		public string PictureBoxFilteredCardNumberLabel { get { return _terms["PictureBoxFilteredCardNumberLabel"]; } }
		public string PictureBoxRegisteredCardNumberLabel { get { return _terms["PictureBoxRegisteredCardNumberLabel"]; } }
		/// <summary>
		/// SkillStock and SkillStockTitle are different keys, and the long run of
		/// SkillStock-prefixed names below is matched in full, not by prefix.
		/// </summary>
		public string SkillStock { get { return _terms["SkillStock"]; } }
		public string SkillStockTitle { get { return _terms["SkillStockTitle"]; } }
		public string SkillStockCardHeading { get { return _terms["SkillStockCardHeading"]; } }
		public string SkillStockSkillHeading { get { return _terms["SkillStockSkillHeading"]; } }
		public string StockNum { get { return _terms["StockNum"]; } }
		public string SkillStockNotice { get { return _terms["SkillStockNotice"]; } }
		public string SkillStockUnionAdd { get { return _terms["SkillStockUnionAdd"]; } }
		public string SkillStockCannotAddSelect { get { return _terms["SkillStockCannotAddSelect"]; } }
		public string SkillStockUnionAddSelect { get { return _terms["SkillStockUnionAddSelect"]; } }
		public string SkillStockUnionCanAddNotice { get { return _terms["SkillStockUnionCanAddNotice"]; } }
		public string SkillStockUnionCannotAddNotice { get { return _terms["SkillStockUnionCannotAddNotice"]; } }
		public string SkillStockOperate { get { return _terms["SkillStockOperate"]; } }
		public string SkillsInStock { get { return _terms["SkillsInStock"]; } }
		public string NoSkillsInStock { get { return _terms["NoSkillsInStock"]; } }
		public string SkillStockExplanation { get { return _terms["SkillStockExplanation"]; } }
		public string SkillStockListTitle { get { return _terms["SkillStockListTitle"]; } }
		public string SkillStockConfirmDialogExplanation { get { return _terms["SkillStockConfirmDialogExplanation"]; } }
		public string SkillStockConfirmDialogOtherInfo { get { return _terms["SkillStockConfirmDialogOtherInfo"]; } }
		public string SkillStockConfirmFeedback { get { return _terms["SkillStockConfirmFeedback"]; } }
		/// <summary>
		/// The three SkillStockError texts are separate, one per condition; choosing among them
		/// happens outside this class.
		/// </summary>
		public string SkillStockErrorSkillExist { get { return _terms["SkillStockErrorSkillExist"]; } }
		public string SkillStockErrorCanNotCoexist { get { return _terms["SkillStockErrorCanNotCoexist"]; } }
		public string SkillStockErrorAttackSkillExist { get { return _terms["SkillStockErrorAttackSkillExist"]; } }
		/// <summary>
		/// Attack and Return open a block of dispatch labels read the same way.
		/// </summary>
		public string Attack { get { return _terms["Attack"]; } }
		public string Return { get { return _terms["Return"]; } }
		public string AllianceMember { get { return _terms["AllianceMember"]; } }
		public string TeamMember { get { return _terms["TeamMember"]; } }
		/// <summary>
		/// The combat power labels for own and enemy units are two keys; no values are computed
		/// here.
		/// </summary>
		public string ArrivalDispatchTime { get { return _terms["ArrivalDispatchTime"]; } }
		public string UnitTotalCombatpower { get { return _terms["UnitTotalCombatpower"]; } }
		public string EnemyUnitTotalCombatpower { get { return _terms["EnemyUnitTotalCombatpower"]; } }
		public string EnemyEvaluation { get { return _terms["EnemyEvaluation"]; } }
		public string UnitTotalDestroy { get { return _terms["UnitTotalDestroy"]; } }
		public string DispatchCheckFame { get { return _terms["DispatchCheckFame"]; } }
		public string HaveNotLaboratory { get { return _terms["HaveNotLaboratory"]; } }
		public string ThisUnitInsufficientMorale { get { return _terms["ThisUnitInsufficientMorale"]; } }
		public string DeckCharacterUnderThree { get { return _terms["DeckCharacterUnderThree"]; } }
		public string Dispatch { get { return _terms["Dispatch"]; } }
		public string DispatchPossible { get { return _terms["DispatchPossible"]; } }
		/// <summary>
		/// Ten reasons why a dispatch is refused each have their own key; this class does not
		/// choose among them and only returns the text for whichever property is read.
		/// </summary>
		public string DispatchImpossibleAllianceVillage { get { return _terms["DispatchImpossibleAllianceVillage"]; } }
		public string DispatchImpossibleProtect { get { return _terms["DispatchImpossibleProtect"]; } }
		public string DispatchImpossibleHoliday { get { return _terms["DispatchImpossibleHoliday"]; } }
		public string DispatchImpossibleBeginner { get { return _terms["DispatchImpossibleBeginner"]; } }
		public string DispatchImpossibleNonAggression { get { return _terms["DispatchImpossibleNonAggression"]; } }
		public string DispatchImpossibleAdjoin { get { return _terms["DispatchImpossibleAdjoin"]; } }
		public string DispatchImpossibleEnemyUserFall { get { return _terms["DispatchImpossibleEnemyUserFall"]; } }
		public string DispatchImpossibleEnemyAllianceFall { get { return _terms["DispatchImpossibleEnemyAllianceFall"]; } }
		public string DispatchImpossibleMyUserFall { get { return _terms["DispatchImpossibleMyUserFall"]; } }
		public string DispatchImpossibleAllianceFall { get { return _terms["DispatchImpossibleAllianceFall"]; } }
		/// <summary>
		/// Status texts for dispatching and returning units are separate keys.
		/// </summary>
		public string UnitIsDispatching { get { return _terms["UnitIsDispatching"]; } }
		public string UnitIsReturning { get { return _terms["UnitIsReturning"]; } }
		public string ReturnTroopsNow { get { return _terms["ReturnTroopsNow"]; } }
		public string SortieConfirmation { get { return _terms["SortieConfirmation"]; } }
		public string SortieContinueConfirmation { get { return _terms["SortieContinueConfirmation"]; } }
		public string Unit { get { return _terms["Unit"]; } }
		public string UnitSwitching { get { return _terms["UnitSwitching"]; } }
		public string DispatchTroopsStatus { get { return _terms["DispatchTroopsStatus"]; } }
		public string DispatchTarget { get { return _terms["DispatchTarget"]; } }
		/// <summary>
		/// This message is one fixed text; the two conditions in its name are not distinguished by
		/// the class.
		/// </summary>
		public string CannotSetDeckDuetoDispatchOrProduction { get { return _terms["CannotSetDeckDuetoDispatchOrProduction"]; } }
		public string AssignedTroops { get { return _terms["AssignedTroops"]; } }
		public string UnorganizedTroops { get { return _terms["UnorganizedTroops"]; } }
		public string UnitEdit { get { return _terms["UnitEdit"]; } }
		public string Servant { get { return _terms["Servant"]; } }
		public string EmptyUnit { get { return _terms["EmptyUnit"]; } }
		public string DispatchOwnVillageWarning { get { return _terms["DispatchOwnVillageWarning"]; } }
		public string CannotCancelDispatchOnTimeLimit { get { return _terms["CannotCancelDispatchOnTimeLimit"]; } }
		/// <summary>
		/// The War-prefixed variant is its own key, separate from the plain dispatch-cancel message
		/// above it.
		/// </summary>
		public string WarCannotCancelDispatchOnTimeLimit { get { return _terms["WarCannotCancelDispatchOnTimeLimit"]; } }
		public string OperateSkillErrorMessage { get { return _terms["OperateSkillErrorMessage"]; } }
		public string NotEnoughSPForDeleteSkill { get { return _terms["NotEnoughSPForDeleteSkill"]; } }
		/// <summary>
		/// Beginner-boost texts hold no dates; any limit date shown is supplied by the caller.
		/// </summary>
		public string BeginnerBoostLimitDate { get { return _terms["BeginnerBoostLimitDate"]; } }
		public string BeginnerBoostMessage { get { return _terms["BeginnerBoostMessage"]; } }
		public string RemainingProtectTime { get { return _terms["RemainingProtectTime"]; } }
		/// <summary>
		/// The DateFormat and MessageFormat entries hold format text as loaded; nothing here
		/// applies them, and their placeholder style must match whatever the calling code feeds
		/// them.
		/// </summary>
		public string BattleQueueToChatDateFormat { get { return _terms["BattleQueueToChatDateFormat"]; } }
		public string BattleQueueToChatMessageFormat { get { return _terms["BattleQueueToChatMessageFormat"]; } }
		/// <summary>
		/// War and Strife variants of the territory restriction are two keys; one does not fall
		/// back to the other.
		/// </summary>
		public string WarThisUnitInsufficientMorale { get { return _terms["WarThisUnitInsufficientMorale"]; } }
		public string WarNotDispatchTheirTerritory { get { return _terms["WarNotDispatchTheirTerritory"]; } }
		public string StrifeNotDispatchTheirTerritory { get { return _terms["StrifeNotDispatchTheirTerritory"]; } }
		public string WarUnitLockMessage { get { return _terms["WarUnitLockMessage"]; } }
		/// <summary>
		/// Forty-six consecutive keys from here share the BaseCapture prefix; each is matched by
		/// its full name, so the prefix alone finds nothing.
		/// </summary>
		public string BaseCaptureTitle { get { return _terms["BaseCaptureTitle"]; } }
		public string BaseCaptureSubTitle { get { return _terms["BaseCaptureSubTitle"]; } }
		public string BaseCaptureListHeaderLabel { get { return _terms["BaseCaptureListHeaderLabel"]; } }
		public string BaseCaptureListRegisterLabel { get { return _terms["BaseCaptureListRegisterLabel"]; } }
		public string BaseCaptureListColumnStateLabel { get { return _terms["BaseCaptureListColumnStateLabel"]; } }
		public string BaseCaptureListColumnNameLabel { get { return _terms["BaseCaptureListColumnNameLabel"]; } }
		public string BaseCaptureListColumnPosLabel { get { return _terms["BaseCaptureListColumnPosLabel"]; } }
		public string BaseCaptureListColumnArrivalNumLabel { get { return _terms["BaseCaptureListColumnArrivalNumLabel"]; } }
		public string BaseCaptureListColumnDispatchNumLabel { get { return _terms["BaseCaptureListColumnDispatchNumLabel"]; } }
		public string BaseCaptureListColumnDateLabel { get { return _terms["BaseCaptureListColumnDateLabel"]; } }
		public string BaseCaptureListSwitchQueueButtonText { get { return _terms["BaseCaptureListSwitchQueueButtonText"]; } }
		public string BaseCaptureFilterShowAll { get { return _terms["BaseCaptureFilterShowAll"]; } }
		public string BaseCaptureFilterAlreadyDispatch { get { return _terms["BaseCaptureFilterAlreadyDispatch"]; } }
		public string BaseCaptureFilterNoDispatch { get { return _terms["BaseCaptureFilterNoDispatch"]; } }
		public string BaseCaptureContributionLabel { get { return _terms["BaseCaptureContributionLabel"]; } }
		public string BaseCaptureStayingPowerLabel { get { return _terms["BaseCaptureStayingPowerLabel"]; } }
		public string BaseCaptureTotalDestroyPowerLabel { get { return _terms["BaseCaptureTotalDestroyPowerLabel"]; } }
		public string BaseCaptureNpcRevivalTimeLabel { get { return _terms["BaseCaptureNpcRevivalTimeLabel"]; } }
		/// <summary>
		/// Empty-state and confirmation messages for capture targets are separate entries; a
		/// missing one throws only when its own screen reads it.
		/// </summary>
		public string BaseCaptureNoRegistration { get { return _terms["BaseCaptureNoRegistration"]; } }
		public string BaseCaptureNoDispatchUnitMessage { get { return _terms["BaseCaptureNoDispatchUnitMessage"]; } }
		public string BaseCaptureDeleteConfirmation { get { return _terms["BaseCaptureDeleteConfirmation"]; } }
		public string BaseCaptureRegistButtonLabel { get { return _terms["BaseCaptureRegistButtonLabel"]; } }
		public string BaseCaptureInformationButtonLabel { get { return _terms["BaseCaptureInformationButtonLabel"]; } }
		public string BaseCaptureRegistrationDialogMessage { get { return _terms["BaseCaptureRegistrationDialogMessage"]; } }
		public string BaseCaptureRegistrationFinishedDialogMessage { get { return _terms["BaseCaptureRegistrationFinishedDialogMessage"]; } }
		public string BaseCaptureArrivalTimeLabel { get { return _terms["BaseCaptureArrivalTimeLabel"]; } }
		public string BaseCaptureArrivalTime { get { return _terms["BaseCaptureArrivalTime"]; } }
		public string BaseCaptureDestroyPowerLabel { get { return _terms["BaseCaptureDestroyPowerLabel"]; } }
		public string BaseCaptureAccumulativeDestroyPowerLabel { get { return _terms["BaseCaptureAccumulativeDestroyPowerLabel"]; } }
		public string BaseCaptureVillageInfoLabel { get { return _terms["BaseCaptureVillageInfoLabel"]; } }
		public string BaseCaptureNPCNameLabel { get { return _terms["BaseCaptureNPCNameLabel"]; } }
		public string BaseCaptureUnitCombatPower { get { return _terms["BaseCaptureUnitCombatPower"]; } }
		public string BaseCaptureDetailTitle { get { return _terms["BaseCaptureDetailTitle"]; } }
		/// <summary>
		/// The two state labels here and the hide-status label are looked up independently.
		/// </summary>
		public string BaseCaptureStateNpcStaying { get { return _terms["BaseCaptureStateNpcStaying"]; } }
		public string BaseCaptureStateDestroying { get { return _terms["BaseCaptureStateDestroying"]; } }
		public string BaseCaptureHideStatus { get { return _terms["BaseCaptureHideStatus"]; } }
		/// <summary>
		/// Exclusion, revival and destruction notifications are three keys; none is derived from
		/// another.
		/// </summary>
		public string BaseCaptureNotificationNpcExclusion { get { return _terms["BaseCaptureNotificationNpcExclusion"]; } }
		public string BaseCaptureNotificationNpcRevival { get { return _terms["BaseCaptureNotificationNpcRevival"]; } }
		public string BaseCaptureNotificationDestroyed { get { return _terms["BaseCaptureNotificationDestroyed"]; } }
		public string BaseCaptureTargetFilterEmptyMessage { get { return _terms["BaseCaptureTargetFilterEmptyMessage"]; } }
		public string BaseCaptureRegisterdTargetMessage { get { return _terms["BaseCaptureRegisterdTargetMessage"]; } }
		public string BaseCaptureUnRegisterdTargetMessage { get { return _terms["BaseCaptureUnRegisterdTargetMessage"]; } }
		public string BaseCaptureReadyForDestroyMessage { get { return _terms["BaseCaptureReadyForDestroyMessage"]; } }
		public string BaseCaptureNotEnoughDestroyContributionMessage { get { return _terms["BaseCaptureNotEnoughDestroyContributionMessage"]; } }
		public string BaseCaptureTotalDestroyMessage { get { return _terms["BaseCaptureTotalDestroyMessage"]; } }
		public string BaseCaptureContributionNeedDestroyMessage { get { return _terms["BaseCaptureContributionNeedDestroyMessage"]; } }
		/// <summary>
		/// Alliance territory notifications for removing, removed and canceled each need a line.
		/// </summary>
		public string AlliancePostNotificationRemovingTerritory { get { return _terms["AlliancePostNotificationRemovingTerritory"]; } }
		public string AlliancePostNotificationRemovedTerritory { get { return _terms["AlliancePostNotificationRemovedTerritory"]; } }
		public string AlliancePostNotificationCanceledTerritory { get { return _terms["AlliancePostNotificationCanceledTerritory"]; } }
		public string MailScene { get { return _terms["MailScene"]; } }
		/// <summary>
		/// Six evaluation labels from Unknown to VeryTough; the class stores no order among them,
		/// so mapping a numeric evaluation to one of them happens elsewhere.
		/// </summary>
		public string EvaluationUnknown { get { return _terms["EvaluationUnknown"]; } }
		public string EvaluationTooWeak { get { return _terms["EvaluationTooWeak"]; } }
		public string EvaluationWeak { get { return _terms["EvaluationWeak"]; } }
		public string EvaluationEvenMatch { get { return _terms["EvaluationEvenMatch"]; } }
		public string EvaluationTough { get { return _terms["EvaluationTough"]; } }
		public string EvaluationVeryTough { get { return _terms["EvaluationVeryTough"]; } }
		/// <summary>
		/// Troop production labels begin here; amounts and times are never formatted by these
		/// properties.
		/// </summary>
		public string ProduceServant { get { return _terms["ProduceServant"]; } }
		public string CancelProduction { get { return _terms["CancelProduction"]; } }
		public string InProductionAmount { get { return _terms["InProductionAmount"]; } }
		public string ProductionFinishTime { get { return _terms["ProductionFinishTime"]; } }
		public string CurrentServants { get { return _terms["CurrentServants"]; } }
		public string ProductionServants { get { return _terms["ProductionServants"]; } }
		public string TotalServants { get { return _terms["TotalServants"]; } }
		public string RequiredMana { get { return _terms["RequiredMana"]; } }
		public string CurrentMana { get { return _terms["CurrentMana"]; } }
		public string TroopProductionCancelWarningMessage { get { return _terms["TroopProductionCancelWarningMessage"]; } }
		public string ProductionTime { get { return _terms["ProductionTime"]; } }
		public string TroopProducing { get { return _terms["TroopProducing"]; } }
		/// <summary>
		/// The four troop product error messages are separate keys, one per case the caller
		/// distinguishes.
		/// </summary>
		public string TroopProductUnionErrorMessage { get { return _terms["TroopProductUnionErrorMessage"]; } }
		public string TroopProductSortieErrorMessage { get { return _terms["TroopProductSortieErrorMessage"]; } }
		public string TroopProductErrorMessage { get { return _terms["TroopProductErrorMessage"]; } }
		public string TroopProductUnionQueueErrorMessage { get { return _terms["TroopProductUnionQueueErrorMessage"]; } }
		public string TroopCantProduct { get { return _terms["TroopCantProduct"]; } }
		public string TroopConfirm { get { return _terms["TroopConfirm"]; } }
		public string TroopProductCancel { get { return _terms["TroopProductCancel"]; } }
		public string MaterialCardNotProductionMessage { get { return _terms["MaterialCardNotProductionMessage"]; } }
		/// <summary>
		/// Map labels follow the same one-lookup-per-read pattern.
		/// </summary>
		public string Map { get { return _terms["Map"]; } }
		public string CenterView { get { return _terms["CenterView"]; } }
		public string TerritoryToVillage { get { return _terms["TerritoryToVillage"]; } }
		public string VillageToTerritory { get { return _terms["VillageToTerritory"]; } }
		/// <summary>
		/// Cancel texts for both conversion directions are distinct from the start texts above
		/// them.
		/// </summary>
		public string CancelTerritoryToVillage { get { return _terms["CancelTerritoryToVillage"]; } }
		public string CancelVillageToTerritory { get { return _terms["CancelVillageToTerritory"]; } }
		public string TerritoryToVillageConfirmation { get { return _terms["TerritoryToVillageConfirmation"]; } }
		public string LevelUpConfirmation { get { return _terms["LevelUpConfirmation"]; } }
		public string DestructionConfirmation { get { return _terms["DestructionConfirmation"]; } }
		public string ThisVillageControl { get { return _terms["ThisVillageControl"]; } }
		public string ThisVillageControlConfirmation { get { return _terms["ThisVillageControlConfirmation"]; } }
		public string VillageToTerritoryConfirmation { get { return _terms["VillageToTerritoryConfirmation"]; } }
		/// <summary>
		/// EmptyTile and EmptyTileName below are separate keys.
		/// </summary>
		public string EmptyTile { get { return _terms["EmptyTile"]; } }
		public string TileRank { get { return _terms["TileRank"]; } }
		public string TileLevel { get { return _terms["TileLevel"]; } }
		public string IsMissingVillage { get { return _terms["IsMissingVillage"]; } }
		public string VillageLimit { get { return _terms["VillageLimit"]; } }
		public string ProductionResourceNum { get { return _terms["ProductionResourceNum"]; } }
		public string EncounterMonster { get { return _terms["EncounterMonster"]; } }
		public string EmptyTileName { get { return _terms["EmptyTileName"]; } }
		public string TerritoryName { get { return _terms["TerritoryName"]; } }
		public string VillageName { get { return _terms["VillageName"]; } }
		public string BonusDefense { get { return _terms["BonusDefense"]; } }
		public string StayingPower { get { return _terms["StayingPower"]; } }
		public string NPCFortRank { get { return _terms["NPCFortRank"]; } }
		/// <summary>
		/// Coordinate entry, standby and the During messages are plain lookups; the progress each
		/// names is not tracked here.
		/// </summary>
		public string MoveToInputAxisPoint { get { return _terms["MoveToInputAxisPoint"]; } }
		public string StandbyTroopsInTile { get { return _terms["StandbyTroopsInTile"]; } }
		public string DuringLevelUp { get { return _terms["DuringLevelUp"]; } }
		public string DuringTerritoryToVillage { get { return _terms["DuringTerritoryToVillage"]; } }
		public string DuringVillageToTerritory { get { return _terms["DuringVillageToTerritory"]; } }
		public string DuringDestruction { get { return _terms["DuringDestruction"]; } }
		/// <summary>
		/// Bookmark texts: personal and alliance limits have separate messages plus a general
		/// BookmarkMaxMessage, and all three must be defined.
		/// </summary>
		public string InputBookmarkDialogText { get { return _terms["InputBookmarkDialogText"]; } }
		public string ChooseBookmarkType { get { return _terms["ChooseBookmarkType"]; } }
		public string BookmarkTypePersonal { get { return _terms["BookmarkTypePersonal"]; } }
		public string BookmarkTypeAlliance { get { return _terms["BookmarkTypeAlliance"]; } }
		public string BookmarkItemText { get { return _terms["BookmarkItemText"]; } }
		public string BookmarkItemUserText { get { return _terms["BookmarkItemUserText"]; } }
		public string AllianceBookmarkText { get { return _terms["AllianceBookmarkText"]; } }
		public string BookmarkMaxMessage { get { return _terms["BookmarkMaxMessage"]; } }
		public string PersonalBookmarkMaxMessage { get { return _terms["PersonalBookmarkMaxMessage"]; } }
		public string AllianceBookmarkMaxMessage { get { return _terms["AllianceBookmarkMaxMessage"]; } }
		/// <summary>
		/// BookmarkDefaultName is returned as loaded; any numbering of default names happens
		/// elsewhere.
		/// </summary>
		public string BookmarkDefaultName { get { return _terms["BookmarkDefaultName"]; } }
		public string SetBookmarkSuccess { get { return _terms["SetBookmarkSuccess"]; } }
		public string DeleteBookmarkDialogText { get { return _terms["DeleteBookmarkDialogText"]; } }
		public string DeleteBookmarkSuccess { get { return _terms["DeleteBookmarkSuccess"]; } }
		/// <summary>
		/// Control-ratio labels include a single-entry variant, ListOfControlRatioOne, which is its
		/// own key.
		/// </summary>
		public string ControlRatio { get { return _terms["ControlRatio"]; } }
		public string ListOfControlRatio { get { return _terms["ListOfControlRatio"]; } }
		public string ListOfControlRatioOne { get { return _terms["ListOfControlRatioOne"]; } }
		public string ListOfControlRatioMessage { get { return _terms["ListOfControlRatioMessage"]; } }
		public string ListOfControlRatioAlert { get { return _terms["ListOfControlRatioAlert"]; } }
		public string ManageVillage { get { return _terms["ManageVillage"]; } }
		public string TileReport { get { return _terms["TileReport"]; } }
		/// <summary>
		/// Queue labels for self, alliance, team, enemy and all are five separate entries.
		/// </summary>
		public string BattleQueueEmptyMessage { get { return _terms["BattleQueueEmptyMessage"]; } }
		public string GotoUnitManager { get { return _terms["GotoUnitManager"]; } }
		public string SelfQueue { get { return _terms["SelfQueue"]; } }
		public string AllianceQueue { get { return _terms["AllianceQueue"]; } }
		public string TeamQueue { get { return _terms["TeamQueue"]; } }
		public string EnemyQueue { get { return _terms["EnemyQueue"]; } }
		public string AllQueue { get { return _terms["AllQueue"]; } }
		public string SwitchQueueButtonText { get { return _terms["SwitchQueueButtonText"]; } }
		/// <summary>
		/// War conversion confirmations mirror the plain ones above but use War-prefixed keys, so
		/// both sets must be defined.
		/// </summary>
		public string WarTerritoryToVillageConfirmation { get { return _terms["WarTerritoryToVillageConfirmation"]; } }
		public string WarTerritoryToVillageMessage { get { return _terms["WarTerritoryToVillageMessage"]; } }
		public string WarTerritoryToVillageCancelConfirmation { get { return _terms["WarTerritoryToVillageCancelConfirmation"]; } }
		public string WarVillageToTerritoryConfirmation { get { return _terms["WarVillageToTerritoryConfirmation"]; } }
		public string WarVillageToTerritoryMessage { get { return _terms["WarVillageToTerritoryMessage"]; } }
		public string WarVillageToTerritoryCancelConfirmation { get { return _terms["WarVillageToTerritoryCancelConfirmation"]; } }
		public string WarTerritoryToVillageError { get { return _terms["WarTerritoryToVillageError"]; } }
		public string WarAfterTimeMapInMessage { get { return _terms["WarAfterTimeMapInMessage"]; } }
		public string WarGuideDialogTitle { get { return _terms["WarGuideDialogTitle"]; } }
		/// <summary>
		/// Map detail labels; Owner, Alliance and Team are each a single key.
		/// </summary>
		public string ReachMaxLevel { get { return _terms["ReachMaxLevel"]; } }
		public string MapDetail { get { return _terms["MapDetail"]; } }
		public string Owner { get { return _terms["Owner"]; } }
		public string Alliance { get { return _terms["Alliance"]; } }
		public string Team { get { return _terms["Team"]; } }
		public string EmptyPanelNum { get { return _terms["EmptyPanelNum"]; } }
		/// <summary>
		/// The before and after expansion labels are read independently.
		/// </summary>
		public string BefoerExpansion { get { return _terms["BefoerExpansion"]; } }
		public string AfterExpansion { get { return _terms["AfterExpansion"]; } }
		public string UsingResource { get { return _terms["UsingResource"]; } }
		public string PossessionResource { get { return _terms["PossessionResource"]; } }
		public string CurrentProduction { get { return _terms["CurrentProduction"]; } }
		public string NextProduction { get { return _terms["NextProduction"]; } }
		/// <summary>
		/// ReturnFame and ReturnFameMessage are two keys, label and body.
		/// </summary>
		public string ReturnFame { get { return _terms["ReturnFame"]; } }
		public string ReturnFameMessage { get { return _terms["ReturnFameMessage"]; } }
		public string VillageHasFacilityQueue { get { return _terms["VillageHasFacilityQueue"]; } }
		public string LackOfResourceMessage { get { return _terms["LackOfResourceMessage"]; } }
		public string EnemyRaid { get { return _terms["EnemyRaid"]; } }
		public string CancelBattleOrNot { get { return _terms["CancelBattleOrNot"]; } }
		/// <summary>
		/// Login selection texts; ErrorLoginToken is fixed text with no token detail inserted.
		/// </summary>
		public string SelectLoginAccount { get { return _terms["SelectLoginAccount"]; } }
		public string SelectLoginSubMessage { get { return _terms["SelectLoginSubMessage"]; } }
		public string ErrorLoginToken { get { return _terms["ErrorLoginToken"]; } }
		/// <summary>
		/// Open and close history captions are separate so each state can show its own text.
		/// </summary>
		public string OpenHistoryText { get { return _terms["OpenHistoryText"]; } }
		public string CloseHistoryText { get { return _terms["CloseHistoryText"]; } }
		public string ClearUserLogCaution { get { return _terms["ClearUserLogCaution"]; } }
		public string ClearUserLogFinished { get { return _terms["ClearUserLogFinished"]; } }
		public string SoundSettings { get { return _terms["SoundSettings"]; } }
		public string SE { get { return _terms["SE"]; } }
		public string BGM { get { return _terms["BGM"]; } }
		public string MasterSound { get { return _terms["MasterSound"]; } }
		public string DialogNotification { get { return _terms["DialogNotification"]; } }
		public string ClearUserLog { get { return _terms["ClearUserLog"]; } }
		public string GameInquire { get { return _terms["GameInquire"]; } }
		public string Option { get { return _terms["Option"]; } }
		public string TakeActionClearUserLog { get { return _terms["TakeActionClearUserLog"]; } }
		/// <summary>
		/// World info labels; WorldNameMaxLengthSample is returned as loaded, and this class
		/// enforces no length.
		/// </summary>
		public string WorldPeriod { get { return _terms["WorldPeriod"]; } }
		public string GameVersion { get { return _terms["GameVersion"]; } }
		public string WorldName { get { return _terms["WorldName"]; } }
		public string CloseRecommendedWorld { get { return _terms["CloseRecommendedWorld"]; } }
		public string WorldNameMaxLengthSample { get { return _terms["WorldNameMaxLengthSample"]; } }
		/// <summary>
		/// Recommended alliance texts and join requests; the All variants are distinct keys.
		/// </summary>
		public string RecommendedAlliance { get { return _terms["RecommendedAlliance"]; } }
		public string RecommendedAllianceMemberCount { get { return _terms["RecommendedAllianceMemberCount"]; } }
		public string RecommendedAllianceComment { get { return _terms["RecommendedAllianceComment"]; } }
		public string JoinRequestAll { get { return _terms["JoinRequestAll"]; } }
		public string JoinRequest { get { return _terms["JoinRequest"]; } }
		public string ConfirmJoinRequest { get { return _terms["ConfirmJoinRequest"]; } }
		public string ConfirmJoinRequestAll { get { return _terms["ConfirmJoinRequestAll"]; } }
		public string SentJoinRequest { get { return _terms["SentJoinRequest"]; } }
		public string RecommendedAllianceNotFound { get { return _terms["RecommendedAllianceNotFound"]; } }
		/// <summary>
		/// Guide texts for dungeon, war matching, war start and strife start are four entries.
		/// </summary>
		public string GuideAcceptDungeon { get { return _terms["GuideAcceptDungeon"]; } }
		public string GuideAcceptAfterWarMatching { get { return _terms["GuideAcceptAfterWarMatching"]; } }
		public string GuideAcceptAfterWarStart { get { return _terms["GuideAcceptAfterWarStart"]; } }
		public string GuideAcceptAfterStrifeStart { get { return _terms["GuideAcceptAfterStrifeStart"]; } }
		/// <summary>
		/// Hunt labels begin here; rates and counts are supplied by callers.
		/// </summary>
		public string HuntBonus { get { return _terms["HuntBonus"]; } }
		public string HuntRate { get { return _terms["HuntRate"]; } }
		public string HuntingUnitCountLabel { get { return _terms["HuntingUnitCountLabel"]; } }
		public string PleaseChooseHuntingTime { get { return _terms["PleaseChooseHuntingTime"]; } }
		/// <summary>
		/// Four collaboration announcement messages, one per event kind, each with its own line.
		/// </summary>
		public string CollaboDungeonAnnouncementMessage { get { return _terms["CollaboDungeonAnnouncementMessage"]; } }
		public string CollaboDuelAnnouncementMessage { get { return _terms["CollaboDuelAnnouncementMessage"]; } }
		public string CollaboChainDuelAnnouncementMessage { get { return _terms["CollaboChainDuelAnnouncementMessage"]; } }
		public string CollaboExtraNPCAnnouncementMessage { get { return _terms["CollaboExtraNPCAnnouncementMessage"]; } }
		public string GetCollaboPointLabel { get { return _terms["GetCollaboPointLabel"]; } }
		public string CompleteReward { get { return _terms["CompleteReward"]; } }
		public string Hunt { get { return _terms["Hunt"]; } }
		public string TroopsIsHunting { get { return _terms["TroopsIsHunting"]; } }
		public string WantToHunt { get { return _terms["WantToHunt"]; } }
		public string HuntTime { get { return _terms["HuntTime"]; } }
		public string NotHaveEnoughMoraleToHunt { get { return _terms["NotHaveEnoughMoraleToHunt"]; } }
		public string InDispatchingCannotHunt { get { return _terms["InDispatchingCannotHunt"]; } }
		public string AlreadyInHunting { get { return _terms["AlreadyInHunting"]; } }
		public string HuntRateMaxWarning { get { return _terms["HuntRateMaxWarning"]; } }
		public string WantToCancelHunt { get { return _terms["WantToCancelHunt"]; } }
		public string CannotCancelHuntOnTimeLimit { get { return _terms["CannotCancelDispatchOnTimeLimit"]; } }
		public string OtherUnitsAreHunting { get { return _terms["OtherUnitsAreHunting"]; } }
		/// <summary>
		/// Dungeon report and time-reduction texts; the Ineffective queue state is its own key.
		/// </summary>
		public string DungeonReportTitle { get { return _terms["DungeonReportTitle"]; } }
		public string DungeonCompletedMessage { get { return _terms["DungeonCompletedMessage"]; } }
		public string GoalReward { get { return _terms["GoalReward"]; } }
		public string HuntReward { get { return _terms["HuntReward"]; } }
		public string Growth { get { return _terms["Growth"]; } }
		public string DungeonGrowthDetailTitle { get { return _terms["DungeonGrowthDetailTitle"]; } }
		public string CombatPowerGrowthInDungeon { get { return _terms["CombatPowerGrowthInDungeon"]; } }
		public string InsufficientRemainingTimeReduceDungeonTimeNotUse { get { return _terms["InsufficientRemainingTimeReduceDungeonTimeNotUse"]; } }
		public string ReduceDungeonTimeConfirmMessage { get { return _terms["ReduceDungeonTimeConfirmMessage"]; } }
		public string HuntingDungeon { get { return _terms["HuntingDungeon"]; } }
		public string ReduceDungeonTimeSuccessMessage { get { return _terms["ReduceDungeonTimeSuccessMessage"]; } }
		public string ReduceDungeonTimeQueueState { get { return _terms["ReduceDungeonTimeQueueState"]; } }
		public string ReduceDungeonTimeIneffectiveQueueState { get { return _terms["ReduceDungeonTimeIneffectiveQueueState"]; } }
		public string ReduceDungeonTimeWarningMessage { get { return _terms["ReduceDungeonTimeWarningMessage"]; } }
		/// <summary>
		/// Duel entry status and result labels; the two Format keys hold templates only.
		/// </summary>
		public string InDuelEntry { get { return _terms["InDuelEntry"]; } }
		public string NonDuelEntry { get { return _terms["NonDuelEntry"]; } }
		public string NextDuel { get { return _terms["NextDuel"]; } }
		public string DuelRankPoint { get { return _terms["DuelRankPoint"]; } }
		public string DuelPointChangeResult { get { return _terms["DuelPointChangeResult"]; } }
		public string DuelResult { get { return _terms["DuelResult"]; } }
		public string TotalWinLoseFormat { get { return _terms["TotalWinLoseFormat"]; } }
		public string WinLoseFormat { get { return _terms["WinLoseFormat"]; } }
		public string DuelWiningRate { get { return _terms["DuelWiningRate"]; } }
		public string DuelRanking { get { return _terms["DuelRanking"]; } }
		public string DuelRankOrder { get { return _terms["DuelRankOrder"]; } }
		public string DuelPlayTable { get { return _terms["DuelPlayTable"]; } }
		public string DuelDeckEdit { get { return _terms["DuelDeckEdit"]; } }
		public string DuelDeckEntry { get { return _terms["DuelDeckEntry"]; } }
		public string DuelHistory { get { return _terms["DuelHistory"]; } }
		public string DuelHelp { get { return _terms["DuelHelp"]; } }
		public string DuelMaxRankReward { get { return _terms["DuelMaxRankReward"]; } }
		public string TapTheScreenToSkip { get { return _terms["TapTheScreenToSkip"]; } }
		public string TapTheScreenToSeeNext { get { return _terms["TapTheScreenToSeeNext"]; } }
		public string DuelDetailLog { get { return _terms["DuelDetailLog"]; } }
		public string ReceivePresent { get { return _terms["ReceivePresent"]; } }
		public string DuelRankUpRewards { get { return _terms["DuelRankUpRewards"]; } }
		public string DuelRankUpRewardsMessage { get { return _terms["DuelRankUpRewardsMessage"]; } }
		/// <summary>
		/// Cancel and entry button captions are separate from the dialog messages further down.
		/// </summary>
		public string DuelCancelButton { get { return _terms["DuelCancelButton"]; } }
		public string DuelEntryButton { get { return _terms["DuelEntryButton"]; } }
		/// <summary>
		/// Duel, LeagueDuel and ChainDuel names are three keys.
		/// </summary>
		public string Duel { get { return _terms["Duel"]; } }
		public string LeagueDuel { get { return _terms["LeagueDuel"]; } }
		public string ChainDuel { get { return _terms["ChainDuel"]; } }
		public string LeagueDuelOrderChange { get { return _terms["LeagueDuelOrderChange"]; } }
		public string LeagueDuelOrderCheck { get { return _terms["LeagueDuelOrderCheck"]; } }
		public string ChainDuelConfirmOrder { get { return _terms["ChainDuelConfirmOrder"]; } }
		public string LeaguePeriod { get { return _terms["LeaguePeriod"]; } }
		public string LeagueDuelDontEntered { get { return _terms["LeagueDuelDontEntered"]; } }
		public string LeagueDuelRewardList { get { return _terms["LeagueDuelRewardList"]; } }
		public string RemainingDuelCount { get { return _terms["RemainingDuelCount"]; } }
		public string TeamRank { get { return _terms["TeamRank"]; } }
		public string EntryDuelDeck { get { return _terms["EntryDuelDeck"]; } }
		public string FinalResult { get { return _terms["FinalResult"]; } }
		public string LeagueDuelReward { get { return _terms["LeagueDuelReward"]; } }
		public string DuelRoundFormat { get { return _terms["DuelRoundFormat"]; } }
		/// <summary>
		/// Duel dialog messages; the Chain-prefixed counterparts below are separate entries.
		/// </summary>
		public string DuelReturnWarningDialogMessage { get { return _terms["DuelReturnWarningDialogMessage"]; } }
		public string DuelCancelDialogMessage { get { return _terms["DuelCancelDialogMessage"]; } }
		public string DuelCancelDialogCompleteMessage { get { return _terms["DuelCancelDialogCompleteMessage"]; } }
		public string DuelNotDissolveMessage { get { return _terms["DuelNotDissolveMessage"]; } }
		public string DuelEntryDialogMessage { get { return _terms["DuelEntryDialogMessage"]; } }
		public string DuelEntryChangeCardDialogMessage { get { return _terms["DuelEntryChangeCardDialogMessage"]; } }
		public string DuelCardCostOverMessage { get { return _terms["DuelCardCostOverMessage"]; } }
		public string DuelCardUnsetErrorMessage { get { return _terms["DuelCardUnsetErrorMessage"]; } }
		public string DuelCardNotFullMessage { get { return _terms["DuelCardNotFullMessage"]; } }
		public string ChainDuelCardNotFullMessage { get { return _terms["ChainDuelCardNotFullMessage"]; } }
		public string DuelSellCardErrorMessage { get { return _terms["DuelSellCardErrorMessage"]; } }
		public string ChainDuelSellCardErrorMessage { get { return _terms["ChainDuelSellCardErrorMessage"]; } }
		public string DuelUnionCardErrorMessage { get { return _terms["DuelUnionCardErrorMessage"]; } }
		public string ChainDuelUnionCardErrorMessage { get { return _terms["ChainDuelUnionCardErrorMessage"]; } }
		public string DuelConfirmCloseAllReport { get { return _terms["DuelConfirmCloseAllReport"]; } }
		public string HasIncompleteChainDuelDeck { get { return _terms["HasIncompleteChainDuelDeck"]; } }
		public string CantHaveEmptyChainDuelDeck { get { return _terms["CantHaveEmptyChainDuelDeck"]; } }
		/// <summary>
		/// Thirty-three duel-rank names use three-digit zero-padded suffixes from 001 to 033 and
		/// exist only as fixed properties. Code needing a rank by number must build the padded key
		/// itself, for example rank 7 gives DuelRank007, and read it through the indexer, which
		/// returns an empty string instead of throwing when the number is out of range.
		/// </summary>
		public string DuelRank001 { get { return _terms["DuelRank001"]; } }
		public string DuelRank002 { get { return _terms["DuelRank002"]; } }
		public string DuelRank003 { get { return _terms["DuelRank003"]; } }
		public string DuelRank004 { get { return _terms["DuelRank004"]; } }
		public string DuelRank005 { get { return _terms["DuelRank005"]; } }
		public string DuelRank006 { get { return _terms["DuelRank006"]; } }
		public string DuelRank007 { get { return _terms["DuelRank007"]; } }
		public string DuelRank008 { get { return _terms["DuelRank008"]; } }
		public string DuelRank009 { get { return _terms["DuelRank009"]; } }
		public string DuelRank010 { get { return _terms["DuelRank010"]; } }
		public string DuelRank011 { get { return _terms["DuelRank011"]; } }
		public string DuelRank012 { get { return _terms["DuelRank012"]; } }
		public string DuelRank013 { get { return _terms["DuelRank013"]; } }
		public string DuelRank014 { get { return _terms["DuelRank014"]; } }
		public string DuelRank015 { get { return _terms["DuelRank015"]; } }
		public string DuelRank016 { get { return _terms["DuelRank016"]; } }
		public string DuelRank017 { get { return _terms["DuelRank017"]; } }
		public string DuelRank018 { get { return _terms["DuelRank018"]; } }
		public string DuelRank019 { get { return _terms["DuelRank019"]; } }
		public string DuelRank020 { get { return _terms["DuelRank020"]; } }
		public string DuelRank021 { get { return _terms["DuelRank021"]; } }
		public string DuelRank022 { get { return _terms["DuelRank022"]; } }
		public string DuelRank023 { get { return _terms["DuelRank023"]; } }
		public string DuelRank024 { get { return _terms["DuelRank024"]; } }
		public string DuelRank025 { get { return _terms["DuelRank025"]; } }
		public string DuelRank026 { get { return _terms["DuelRank026"]; } }
		public string DuelRank027 { get { return _terms["DuelRank027"]; } }
		public string DuelRank028 { get { return _terms["DuelRank028"]; } }
		public string DuelRank029 { get { return _terms["DuelRank029"]; } }
		public string DuelRank030 { get { return _terms["DuelRank030"]; } }
		public string DuelRank031 { get { return _terms["DuelRank031"]; } }
		public string DuelRank032 { get { return _terms["DuelRank032"]; } }
		public string DuelRank033 { get { return _terms["DuelRank033"]; } }
		/// <summary>
		/// League duel opponent and navigation labels resume after the rank list.
		/// </summary>
		public string LeagueDuelOpponentDeck { get { return _terms["LeagueDuelOpponentDeck"]; } }
		public string LeagueDuelOrderChangeNavigation { get { return _terms["LeagueDuelOrderChangeNavigation"]; } }
		/// <summary>
		/// The five order labels use unpadded suffixes 1 to 5, which is the form GetDuelOrder
		/// builds.
		/// </summary>
		public string DuelOrder1 { get { return _terms["DuelOrder1"]; } }
		public string DuelOrder2 { get { return _terms["DuelOrder2"]; } }
		public string DuelOrder3 { get { return _terms["DuelOrder3"]; } }
		public string DuelOrder4 { get { return _terms["DuelOrder4"]; } }
		public string DuelOrder5 { get { return _terms["DuelOrder5"]; } }
		/// <summary>
		/// Builds the key from the number without padding, unlike the duel-rank keys: orderNum 3
		/// gives "DuelOrder3", the same entry the DuelOrder3 property reads. Only 1 to 5 have
		/// properties; any other number, such as 0 or 6, throws KeyNotFoundException unless a
		/// matching line was loaded, because this uses the throwing dictionary indexer rather than
		/// the lenient one.
		/// </summary>
		public string GetDuelOrder(int orderNum) { return _terms["DuelOrder" + orderNum.ToString()]; }
		public string LeagueDuelChangeOrderConfirmMessage { get { return _terms["LeagueDuelChangeOrderConfirmMessage"]; } }
		public string LeagueDuelChangeOrderAfterLeagueMessage { get { return _terms["LeagueDuelChangeOrderAfterLeagueMessage"]; } }
		public string LeagueDuelChangeOrderNavigationMessageForLeader { get { return _terms["LeagueDuelChangeOrderNavigationMessageForLeader"]; } }
		public string LeagueDuelChangeOrderNavigationMessageForNonLeader { get { return _terms["LeagueDuelChangeOrderNavigationMessageForNonLeader"]; } }
		/// <summary>
		/// Formation texts; the On and Off effect texts are separate keys.
		/// </summary>
		public string FormationEffectDetail { get { return _terms["FormationEffectDetail"]; } }
		public string FormationEffectDescriptionDialog { get { return _terms["FormationEffectDescriptionDialog"]; } }
		public string FormationConfirmInvokeText { get { return _terms["FormationConfirmInvokeText"]; } }
		public string FormationConfirmCancel { get { return _terms["FormationConfirmCancel"]; } }
		public string FormationOnEffectText { get { return _terms["FormationOnEffectText"]; } }
		public string FormationOffEffectText { get { return _terms["FormationOffEffectText"]; } }
		/// <summary>
		/// Advanced, middle and rear guard names are three plain lookups.
		/// </summary>
		public string AdvancedGuard { get { return _terms["AdvancedGuard"]; } }
		public string MiddleGuard { get { return _terms["MiddleGuard"]; } }
		public string RearGuard { get { return _terms["RearGuard"]; } }
		/// <summary>
		/// Up, down and unchanged percentage labels; no percentage is computed here.
		/// </summary>
		public string PercentUp { get { return _terms["PercentUp"]; } }
		public string PercentDown { get { return _terms["PercentDown"]; } }
		public string Unchange { get { return _terms["Unchange"]; } }
		/// <summary>
		/// The Colored variants are separate entries. Any markup they contain is stored and
		/// returned unchanged, since Load converts only backslash-n.
		/// </summary>
		public string LeagueDuelMatchWin { get { return _terms["LeagueDuelMatchWin"]; } }
		public string LeagueDuelMatchLose { get { return _terms["LeagueDuelMatchLose"]; } }
		public string LeagueDuelMatchWinColored { get { return _terms["LeagueDuelMatchWinColored"]; } }
		public string LeagueDuelMatchLoseColored { get { return _terms["LeagueDuelMatchLoseColored"]; } }
		public string VS { get { return _terms["VS"]; } }
		/// <summary>
		/// Warning messages for forced unregistering and incomplete decks are read once per access
		/// like the rest.
		/// </summary>
		public string UnregisterForciblyWarningMessage { get { return _terms["UnregisterForciblyWarningMessage"]; } }
		public string AnIncompleteDeckWarningMessage { get { return _terms["AnIncompleteDeckWarningMessage"]; } }
		public string GoChainDuelDeck { get { return _terms["GoChainDuelDeck"]; } }
		/// <summary>
		/// Chain duel deck labels; the WithName variant is its own key, and no name is inserted by
		/// this class.
		/// </summary>
		public string ChainDuelDeckLabel { get { return _terms["ChainDuelDeckLabel"]; } }
		public string ChainDuelDeckLabelWithName { get { return _terms["ChainDuelDeckLabelWithName"]; } }
		public string ChainDuelDeckButtonLabel { get { return _terms["ChainDuelDeckButtonLabel"]; } }
		public string ChainDuelOrderChange { get { return _terms["ChainDuelOrderChange"]; } }
		/// <summary>
		/// ChainDuelRate and ChainDuelRateLabel are two entries.
		/// </summary>
		public string ChainDuelRate { get { return _terms["ChainDuelRate"]; } }
		public string ChainDuelRateLabel { get { return _terms["ChainDuelRateLabel"]; } }
		public string ChainDuelRewardList { get { return _terms["ChainDuelRewardList"]; } }
		public string ChainDuelOrderChangeLabel { get { return _terms["ChainDuelOrderChangeLabel"]; } }
		/// <summary>
		/// Order-change messages for the chain duel each need their own line.
		/// </summary>
		public string ChainDuelOrderChangeMessage { get { return _terms["ChainDuelOrderChangeMessage"]; } }
		public string ChainDuelOrderChangeMatchingMessage { get { return _terms["ChainDuelOrderChangeMatchingMessage"]; } }
		public string ChainDuelOrderChangeMatchingLabel { get { return _terms["ChainDuelOrderChangeMatchingLabel"]; } }
		public string ChainDuelUnitCombatPowerLabel { get { return _terms["ChainDuelUnitCombatPowerLabel"]; } }
		public string ChainDuelOrderChangeOpponentName { get { return _terms["ChainDuelOrderChangeOpponentName"]; } }
		public string ChainDuelOrderChangeConfirmationMessage { get { return _terms["ChainDuelOrderChangeConfirmationMessage"]; } }
		public string ChainDuelOrderChangeDestructionMessage { get { return _terms["ChainDuelOrderChangeDestructionMessage"]; } }
		public string ChainDuelOrderChangeDeckButton { get { return _terms["ChainDuelOrderChangeDeckButton"]; } }
		public string ChainDuelUnitChangeButton { get { return _terms["ChainDuelUnitChangeButton"]; } }
		public string ChainDuelNoEntryMessage { get { return _terms["ChainDuelNoEntryMessage"]; } }
		public string ChainDuelOrderChangeErrorMessage { get { return _terms["ChainDuelOrderChangeErrorMessage"]; } }
		public string ChainDuelChangeOrderAfterPeriodMessage { get { return _terms["ChainDuelChangeOrderAfterPeriodMessage"]; } }
		public string KP { get { return _terms["KP"]; } }
		public string SP { get { return _terms["SP"]; } }
		public string CP { get { return _terms["CP"]; } }
		/// <summary>
		/// Purchase and transfer labels begin; shop amounts never pass through these properties.
		/// </summary>
		public string Buy { get { return _terms["Buy"]; } }
		public string Transfer { get { return _terms["Transfer"]; } }
		public string PurchaseCP { get { return _terms["PurchaseCP"]; } }
		public string SoldOutChargeItem { get { return _terms["SoldOutChargeItem"]; } }
		public string LackOfCP { get { return _terms["LackOfCP"]; } }
		/// <summary>
		/// Facility queue execution and reload texts are separate keys.
		/// </summary>
		public string FacilityQueueAllExecutionConfirmation { get { return _terms["FacilityQueueAllExecutionConfirmation"]; } }
		public string WaitReloadFacilityQueue { get { return _terms["WaitReloadFacilityQueue"]; } }
		public string NotComeBackCP { get { return _terms["NotComeBackCP"]; } }
		public string CancelBuildNotComeBackCP { get { return _terms["CancelBuildNotComeBackCP"]; } }
		public string AlreadyChargeCP { get { return _terms["AlreadyChargeCP"]; } }
		/// <summary>
		/// Reinforcement availability and the four refusal reasons are distinct keys; choosing
		/// among them happens elsewhere.
		/// </summary>
		public string Reinforce { get { return _terms["Reinforce"]; } }
		public string ReinforcePossible { get { return _terms["ReinforcePossible"]; } }
		public string ReinforceImpossibleVacant { get { return _terms["ReinforceImpossibleVacant"]; } }
		public string ReinforceImpossibleAlliance { get { return _terms["ReinforceImpossibleAlliance"]; } }
		public string ReinforceImpossibleLimit { get { return _terms["ReinforceImpossibleLimit"]; } }
		public string ReinforceTroopsIsDispatching { get { return _terms["ReinforceTroopsIsDispatching"]; } }
		public string ReinforceTroopsWaiting { get { return _terms["ReinforceTroopsWaiting"]; } }
		/// <summary>
		/// This key contains underscores, which are part of the name and must appear exactly so in
		/// the definition text.
		/// </summary>
		public string Not_Exist_ResourceInfo { get { return _terms["Not_Exist_ResourceInfo"]; } }
		/// <summary>
		/// Purchase-flow messages; notes, warnings and no-refund texts are separate lookups.
		/// </summary>
		public string SelectCPMessage { get { return _terms["SelectCPMessage"]; } }
		public string CPPurchaseMessage { get { return _terms["CPPurchaseMessage"]; } }
		public string SollerenSmartictRegisterRequest { get { return _terms["SollerenSmartictRegisterRequest"]; } }
		public string RestartNotCompleteChargeCP { get { return _terms["RestartNotCompleteChargeCP"]; } }
		public string NonSupportModelsNotification { get { return _terms["NonSupportModelsNotification"]; } }
		public string NonSupportModelsNotificationMessage { get { return _terms["NonSupportModelsNotificationMessage"]; } }
		public string CPPurchaseNotes { get { return _terms["CPPurchaseNotes"]; } }
		public string CPWarningMessage { get { return _terms["CPWarningMessage"]; } }
		public string CPNoRefundMessage { get { return _terms["CPNoRefundMessage"]; } }
		public string ProductIdCouldNotBeRetrievedMessage { get { return _terms["ProductIdCouldNotBeRetrievedMessage"]; } }
		public string Purchase { get { return _terms["Purchase"]; } }
		public string CannotPurchase { get { return _terms["CannotPurchase"]; } }
		public string ShopMessage { get { return _terms["ShopMessage"]; } }
		public string ShopChooseMessage { get { return _terms["ShopChooseMessage"]; } }
		/// <summary>
		/// ExtendDays is a label; the day count is not stored here.
		/// </summary>
		public string ExtendDays { get { return _terms["ExtendDays"]; } }
		public string CannotRefundCP { get { return _terms["CannotRefundCP"]; } }
		public string NotAvaliableForSale { get { return _terms["NotAvaliableForSale"]; } }
		public string NotAvaliableForSaleInChargeCp { get { return _terms["NotAvaliableForSaleInChargeCp"]; } }
		public string CPBackAferWorldEndMessage { get { return _terms["CPBackAferWorldEndMessage"]; } }
		public string CannotPurchaseExtendValidDays { get { return _terms["CannotPurchaseExtendValidDays"]; } }
		public string CurrentCPAndNecessaryCP { get { return _terms["CurrentCPAndNecessaryCP"]; } }
		public string NotEnoughCPWannaBuyCP { get { return _terms["NotEnoughCPWannaBuyCP"]; } }
		public string CannotBuyMoreThanThis { get { return _terms["CannotBuyMoreThanThis"]; } }
		/// <summary>
		/// Tutorial panel prompts come in SelectPanel and WaitingQueue pairs; step numbers inside
		/// names such as FieldLevelUpTo3 are literal key text.
		/// </summary>
		public string TroopProductionInputAmountMessage { get { return _terms["TroopProductionInputAmountMessage"]; } }
		public string TroopDispatchLocationMessage { get { return _terms["TroopDispatchLocationMessage"]; } }
		public string TroopDispatchHigherRankMessage { get { return _terms["TroopDispatchHigherRankMessage"]; } }
		public string TroopDispatchNonAdjacentMessage { get { return _terms["TroopDispatchNonAdjacentMessage"]; } }
		public string FieldEstablishingSelectPanelMessage { get { return _terms["FieldEstablishingSelectPanelMessage"]; } }
		public string FieldEstablishingWaitingQueueMessage { get { return _terms["FieldEstablishingWaitingQueueMessage"]; } }
		public string FieldLevelUpSelectPanelMessage { get { return _terms["FieldLevelUpSelectPanelMessage"]; } }
		public string FieldLevelUpWaitingQueueMessage { get { return _terms["FieldLevelUpWaitingQueueMessage"]; } }
		public string FieldLevelUpTo3SelectPanelMessage { get { return _terms["FieldLevelUpTo3SelectPanelMessage"]; } }
		public string FieldLevelUpTo3WaitingQueueMessage { get { return _terms["FieldLevelUpTo3WaitingQueueMessage"]; } }
		public string StorehouseEstablishingSelectPanelMessage { get { return _terms["StorehouseEstablishingSelectPanelMessage"]; } }
		public string StorehouseEstablishingWaitingQueueMessage { get { return _terms["StorehouseEstablishingWaitingQueueMessage"]; } }
		public string StorehouseLevelUpTo2SelectPanelMessage { get { return _terms["StorehouseLevelUpTo2SelectPanelMessage"]; } }
		public string StorehouseLevelUpTo2WaitingQueueMessage { get { return _terms["StorehouseLevelUpTo2WaitingQueueMessage"]; } }
		public string ManaTreeEstablishingSelectPanelMessage { get { return _terms["ManaTreeEstablishingSelectPanelMessage"]; } }
		public string ManaTreeEstablishingWaitingQueueMessage { get { return _terms["ManaTreeEstablishingWaitingQueueMessage"]; } }
		public string ManaTreeLevelUpTo2SelectPanelMessage { get { return _terms["ManaTreeLevelUpTo2SelectPanelMessage"]; } }
		public string ManaTreeLevelUpTo2WaitingQueueMessage { get { return _terms["ManaTreeLevelUpTo2WaitingQueueMessage"]; } }
		public string CastleLevelUpTo2SelectPanelMessage { get { return _terms["CastleLevelUpTo2SelectPanelMessage"]; } }
		public string CastleLevelUpTo2WaitingQueueMessage { get { return _terms["CastleLevelUpTo2WaitingQueueMessage"]; } }
		public string FieldEstablishingOfSecondSelectPanelMessage { get { return _terms["FieldEstablishingOfSecondSelectPanelMessage"]; } }
		public string FieldEstablishingOfSecondWaitingQueueMessage { get { return _terms["FieldEstablishingOfSecondWaitingQueueMessage"]; } }
		/// <summary>
		/// Key quest texts follow; the Goddess achievement message is separate from the plain one.
		/// </summary>
		public string SetupUnitMessage { get { return _terms["SetupUnitMessage"]; } }
		public string KeyQuestGoddessAchieveMessage { get { return _terms["KeyQuestGoddessAchieveMessage"]; } }
		public string KeyQuestAchieveMessage { get { return _terms["KeyQuestAchieveMessage"]; } }
		public string KeyQuestRetrieveReward { get { return _terms["KeyQuestRetrieveReward"]; } }
		public string KeyQuestForMoreInfo { get { return _terms["KeyQuestForMoreInfo"]; } }
		public string KeyQuestNavigButton { get { return _terms["KeyQuestNavigButton"]; } }
		public string KeyQuestRequirements { get { return _terms["KeyQuestRequirements"]; } }
		public string KeyQuestAchievement { get { return _terms["KeyQuestAchievement"]; } }
		/// <summary>
		/// Tutorial balloon messages for duel and dungeon steps, one key per balloon.
		/// </summary>
		public string TutorialDuelDeckEditBalloonMessage { get { return _terms["TutorialDuelDeckEditBalloonMessage"]; } }
		public string TutorialDuelEntryReadyBalloonMessage { get { return _terms["TutorialDuelEntryReadyBalloonMessage"]; } }
		public string TutorialDuelEntryBalloonMessage { get { return _terms["TutorialDuelEntryBalloonMessage"]; } }
		public string TutorialDungeonHuntingBalloonMessage { get { return _terms["TutorialDungeonHuntingBalloonMessage"]; } }
		public string TutorialDungeonEntrySearchBalloonMessage { get { return _terms["TutorialDungeonEntrySearchBalloonMessage"]; } }
		public string TutorialDungeonEntryTimeSelectBalloonMessage { get { return _terms["TutorialDungeonEntryTimeSelectBalloonMessage"]; } }
		public string TutorialDungeonEntryUnitDispatchBalloonMessage { get { return _terms["TutorialDungeonEntryUnitDispatchBalloonMessage"]; } }
		public string TutorialDungeonEntryUnitEditBalloonMessage { get { return _terms["TutorialDungeonEntryUnitEditBalloonMessage"]; } }
		/// <summary>
		/// New-game registration texts begin; names and codes typed by the player are not handled
		/// here.
		/// </summary>
		public string DialogRegisterNewGameIntro { get { return _terms["DialogRegisterNewGameIntro"]; } }
		public string PleaseSelectYourInitialCard { get { return _terms["PleaseSelectYourInitialCard"]; } }
		public string SelectAnother { get { return _terms["SelectAnother"]; } }
		public string PleaseSelectYourStartingLocation { get { return _terms["PleaseSelectYourStartingLocation"]; } }
		public string LocationSelectNoticeMessage { get { return _terms["LocationSelectNoticeMessage"]; } }
		public string ConfirmStartingLocation { get { return _terms["ConfirmStartingLocation"]; } }
		public string PleaseTellYourPlayerName { get { return _terms["PleaseTellYourPlayerName"]; } }
		public string PleaseInputUserName { get { return _terms["PleaseInputUserName"]; } }
		public string ChangeLocation { get { return _terms["ChangeLocation"]; } }
		public string NowStartingLocation { get { return _terms["NowStartingLocation"]; } }
		public string InviteCode { get { return _terms["InviteCode"]; } }
		public string PleaseInputInviteCode { get { return _terms["PleaseInputInviteCode"]; } }
		public string NotInputInviteCode { get { return _terms["NotInputInviteCode"]; } }
		public string InviteCodeNoticeMessage { get { return _terms["InviteCodeNoticeMessage"]; } }
		/// <summary>
		/// Length and transfer-code texts return fixed wording; no limits are enforced by this
		/// class.
		/// </summary>
		public string RegistedNameLenghtOver { get { return _terms["RegistedNameLenghtOver"]; } }
		public string PleaseInputTransferCode { get { return _terms["PleaseInputTransferCode"]; } }
		public string TransferNoticeMessage { get { return _terms["TransferNoticeMessage"]; } }
		public string ConfirmTransferMessage { get { return _terms["ConfirmTransferMessage"]; } }
		public string ConfirmBackToWorldSelectionMessage { get { return _terms["ConfirmBackToWorldSelectionMessage"]; } }
		public string UserRegisterConfirmationMessage { get { return _terms["UserRegisterConfirmationMessage"]; } }
		public string DialogRegisterNewGameEnd { get { return _terms["DialogRegisterNewGameEnd"]; } }
		/// <summary>
		/// Four initial-card slots, each with Number, Name and Comment keys, twelve lines in all.
		/// Nothing indexes them by slot, so a fifth slot would need three new properties and three
		/// new definition lines.
		/// </summary>
		public string InitialFirstCardNumber { get { return _terms["InitialFirstCardNumber"]; } }
		public string InitialSecondCardNumber { get { return _terms["InitialSecondCardNumber"]; } }
		public string InitialThirdCardNumber { get { return _terms["InitialThirdCardNumber"]; } }
		public string InitialFourthCardNumber { get { return _terms["InitialFourthCardNumber"]; } }
		public string InitialFirstCardName { get { return _terms["InitialFirstCardName"]; } }
		public string InitialSecondCardName { get { return _terms["InitialSecondCardName"]; } }
		public string InitialThirdCardName { get { return _terms["InitialThirdCardName"]; } }
		public string InitialFourthCardName { get { return _terms["InitialFourthCardName"]; } }
		public string InitialFirstCardComment { get { return _terms["InitialFirstCardComment"]; } }
		public string InitialSecondCardComment { get { return _terms["InitialSecondCardComment"]; } }
		public string InitialThirdCardComment { get { return _terms["InitialThirdCardComment"]; } }
		public string InitialFourthCardComment { get { return _terms["InitialFourthCardComment"]; } }
		/// <summary>
		/// The opening uses a skip caption plus five sentence keys, First to Fifth; a single value
		/// may still span several lines through backslash-n.
		/// </summary>
		public string OpeningSkip { get { return _terms["OpeningSkip"]; } }
		public string OpeningFirstSentence { get { return _terms["OpeningFirstSentence"]; } }
		public string OpeningSecondSentence { get { return _terms["OpeningSecondSentence"]; } }
		public string OpeningThirdSentence { get { return _terms["OpeningThirdSentence"]; } }
		public string OpeningFourthSentence { get { return _terms["OpeningFourthSentence"]; } }
		public string OpeningFifthSentence { get { return _terms["OpeningFifthSentence"]; } }
		/// <summary>
		/// Take-over screen texts start here, each a whole-name lookup.
		/// </summary>
		public string TakeOverHeaderMessage { get { return _terms["TakeOverHeaderMessage"]; } }
		public string TakeOverCautionMessage { get { return _terms["TakeOverCautionMessage"]; } }
		public string TakeOverNoticeTitle { get { return _terms["TakeOverNoticeTitle"]; } }
		public string TakeOverNoticeMessage { get { return _terms["TakeOverNoticeMessage"]; } }
		public string TakeOverNotPlayWorld { get { return _terms["TakeOverNotPlayWorld"]; } }
		public string TakeOverMainWorldConfirmMessage { get { return _terms["TakeOverMainWorldConfirmMessage"]; } }
		public string TakeOverMainWorld { get { return _terms["TakeOverMainWorld"]; } }
		public string TakeOverConfirmationHeaderMessage { get { return _terms["TakeOverConfirmationHeaderMessage"]; } }
		public string TakeOverAfterWorld { get { return _terms["TakeOverAfterWorld"]; } }
		public string TakeOverAllCardsOfMainWorld { get { return _terms["TakeOverAllCardsOfMainWorld"]; } }
		public string TakeOverCardsOfSubWorldInfo { get { return _terms["TakeOverCardsOfSubWorldInfo"]; } }
		public string NoTakeOverCardsMessage { get { return _terms["NoTakeOverCardsMessage"]; } }
		public string BackToTakeOverConfirmation { get { return _terms["BackToTakeOverConfirmation"]; } }
		public string TakeOverLackCardMessage { get { return _terms["TakeOverLackCardMessage"]; } }
		public string TakeOverSetCardWarningMessage { get { return _terms["TakeOverSetCardWarningMessage"]; } }
		public string TakeOverDragHereToCard { get { return _terms["TakeOverDragHereToCard"]; } }
		public string TakeOverCardsCount { get { return _terms["TakeOverCardsCount"]; } }
		/// <summary>
		/// The welcome message and its numbered second part are two keys; the numeral is literal.
		/// </summary>
		public string TakeOverWelcomeMessage { get { return _terms["TakeOverWelcomeMessage"]; } }
		public string TakeOverWelcomeMessage2 { get { return _terms["TakeOverWelcomeMessage2"]; } }
		public string TakeOverWarningMessage { get { return _terms["TakeOverWarningMessage"]; } }
		/// <summary>
		/// The two important-card criteria, SR and combat power, are separate entries.
		/// </summary>
		public string TakeOverImportantCardsOfSR { get { return _terms["TakeOverImportantCardsOfSR"]; } }
		public string TakeOverImportantCardsOfCombatPower { get { return _terms["TakeOverImportantCardsOfCombatPower"]; } }
		public string TakeOverImportantCardsDialogMessage { get { return _terms["TakeOverImportantCardsDialogMessage"]; } }
		public string TakeOverImportantCardsCautionMessage { get { return _terms["TakeOverImportantCardsCautionMessage"]; } }
		public string TakeOverDeleteCardsCautionMessage { get { return _terms["TakeOverDeleteCardsCautionMessage"]; } }
		/// <summary>
		/// Menu names are single lookups.
		/// </summary>
		public string Quest { get { return _terms["Quest"]; } }
		public string Report { get { return _terms["Report"]; } }
		public string Mail { get { return _terms["Mail"]; } }
		public string Ranking { get { return _terms["Ranking"]; } }
		public string Profile { get { return _terms["Profile"]; } }
		public string Help { get { return _terms["Help"]; } }
		public string InGameNews { get { return _terms["InGameNews"]; } }
		/// <summary>
		/// Activation texts; success, failure and already-activated outcomes are three keys.
		/// </summary>
		public string DoActivation { get { return _terms["DoActivation"]; } }
		public string ActivationBtnMessage { get { return _terms["ActivationBtnMessage"]; } }
		public string ActivationMessage { get { return _terms["ActivationMessage"]; } }
		public string ActivationSubMessage { get { return _terms["ActivationSubMessage"]; } }
		public string AlreadyActivated { get { return _terms["AlreadyActivated"]; } }
		public string ActivationFailed { get { return _terms["ActivationFailed"]; } }
		public string ActivationSuccess { get { return _terms["ActivationSuccess"]; } }
		public string CautionCpBuyNoActivation { get { return _terms["CautionCpBuyNoActivation"]; } }
		/// <summary>
		/// Account setting and service consent texts follow, each needing its own definition line.
		/// </summary>
		public string SettingAccountMessage { get { return _terms["SettingAccountMessage"]; } }
		public string SettingAccountSubMessage { get { return _terms["SettingAccountSubMessage"]; } }
		public string LightServiceConfirmText { get { return _terms["LightServiceConfirmText"]; } }
		public string ConsentMatterText { get { return _terms["ConsentMatterText"]; } }
		public string ConsentLightServiceText { get { return _terms["ConsentLightServiceText"]; } }
		public string LightServiceCautionsText { get { return _terms["LightServiceCautionsText"]; } }
		/// <summary>
		/// Login and logout dialog texts; GoToTitle is a caption separate from the title screen
		/// keys below.
		/// </summary>
		public string MobageNotLoginWarning { get { return _terms["MobageNotLoginWarning"]; } }
		public string MobageConfirmLogout { get { return _terms["MobageConfirmLogout"]; } }
		public string GoToTitle { get { return _terms["GoToTitle"]; } }
		public string MobageLoginSelectDescription { get { return _terms["MobageLoginSelectDescription"]; } }
		public string MobageLoginOrMobageRegist { get { return _terms["MobageLoginOrMobageRegist"]; } }
		public string DontLoginStart { get { return _terms["DontLoginStart"]; } }
		public string MobageLegal { get { return _terms["MobageLegal"]; } }
		/// <summary>
		/// Screen titles use underscore-separated keys such as Title_Shop and SubTitle_Shop; the
		/// underscore is part of the key, and a title and its subtitle are separate lines loaded
		/// independently.
		/// </summary>
		public string Title { get { return _terms["Title"]; } }
		public string Title_WorldSelection { get { return _terms["Title_WorldSelection"]; } }
		public string SubTitle_WorldSelection { get { return _terms["SubTitle_WorldSelection"]; } }
		public string Title_WorldSwitching { get { return _terms["Title_WorldSwitching"]; } }
		public string SubTitle_WorldSwitching { get { return _terms["SubTitle_WorldSwitching"]; } }
		/// <summary>
		/// Header-prefixed keys are a third family beside Title_ and SubTitle_; none falls back to
		/// another.
		/// </summary>
		public string Header_ConstructionInformation { get { return _terms["Header_ConstructionInformation"]; } }
		public string Header_ConstructionMenu { get { return _terms["Header_ConstructionMenu"]; } }
		public string Header_VillageNameRegister { get { return _terms["Header_VillageNameRegister"]; } }
		public string Header_InputAxis { get { return _terms["Header_InputAxis"]; } }
		public string Header_BookmarkRegister { get { return _terms["Header_BookmarkRegister"]; } }
		public string Header_Bookmarks { get { return _terms["Header_Bookmarks"]; } }
		public string Header_MoveTerritoryBase { get { return _terms["Header_MoveTerritoryBase"]; } }
		public string Header_DispatchInformation { get { return _terms["Header_DispatchInformation"]; } }
		public string Header_Dispatch { get { return _terms["Header_Dispatch"]; } }
		public string Title_Deck { get { return _terms["Title_Deck"]; } }
		public string Title_DuelDeck { get { return _terms["Title_DuelDeck"]; } }
		public string Title_WarDeck { get { return _terms["Title_WarDeck"]; } }
		public string Title_StrifeDeck { get { return _terms["Title_StrifeDeck"]; } }
		public string Header_SelectOrganizationTroopUnits { get { return _terms["Header_SelectOrganizationTroopUnits"]; } }
		public string Title_Union { get { return _terms["Title_Union"]; } }
		public string Title_Dungeon { get { return _terms["Title_Dungeon"]; } }
		public string SubTitle_Dungeon { get { return _terms["SubTitle_Dungeon"]; } }
		public string Title_Duel { get { return _terms["Title_Duel"]; } }
		public string SubTitle_Duel { get { return _terms["SubTitle_Duel"]; } }
		public string Title_ChainDuel { get { return _terms["Title_ChainDuel"]; } }
		public string SubTitle_ChainDuel { get { return _terms["SubTitle_ChainDuel"]; } }
		public string Title_LeagueDuel { get { return _terms["Title_LeagueDuel"]; } }
		public string SubTitle_LeagueDuel { get { return _terms["SubTitle_LeagueDuel"]; } }
		public string Title_LeagueDuelChangeOrder { get { return _terms["Title_LeagueDuelChangeOrder"]; } }
		public string Title_War { get { return _terms["Title_War"]; } }
		public string SubTitle_War { get { return _terms["SubTitle_War"]; } }
		public string Title_Strife { get { return _terms["Title_Strife"]; } }
		public string SubTitle_Strife { get { return _terms["SubTitle_Strife"]; } }
		public string Title_Shop { get { return _terms["Title_Shop"]; } }
		public string SubTitle_Shop { get { return _terms["SubTitle_Shop"]; } }
		public string Title_MedalShop { get { return _terms["Title_MedalShop"]; } }
		public string SubTitle_MedalShop { get { return _terms["SubTitle_MedalShop"]; } }
		public string Title_PresentBox { get { return _terms["Title_PresentBox"]; } }
		public string SubTitle_PresentBox { get { return _terms["SubTitle_PresentBox"]; } }
		public string Title_ChargeCP { get { return _terms["Title_ChargeCP"]; } }
		public string SubTitle_ChargeCP { get { return _terms["SubTitle_ChargeCP"]; } }
		public string Title_InitialCardSelection { get { return _terms["Title_InitialCardSelection"]; } }
		public string SubTitle_InitialCardSelection { get { return _terms["SubTitle_InitialCardSelection"]; } }
		public string Title_LocationSelection { get { return _terms["Title_LocationSelection"]; } }
		public string SubTitle_LocationSelection { get { return _terms["SubTitle_LocationSelection"]; } }
		public string Title_PlayerNameEntry { get { return _terms["Title_PlayerNameEntry"]; } }
		public string SubTitle_PlayerNameEntry { get { return _terms["SubTitle_PlayerNameEntry"]; } }
		public string Title_InputTransferCode { get { return _terms["Title_InputTransferCode"]; } }
		public string SubTitle_InputTransferCode { get { return _terms["SubTitle_InputTransferCode"]; } }
		public string Title_Option { get { return _terms["Title_Option"]; } }
		public string SubTitle_Option { get { return _terms["SubTitle_Option"]; } }
		public string Title_ForceLogin { get { return _terms["Title_ForceLogin"]; } }
		public string SubTitle_ForceLogin { get { return _terms["SubTitle_ForceLogin"]; } }
		public string Title_ClearUserLog { get { return _terms["Title_ClearUserLog"]; } }
		/// <summary>
		/// Dispatch selection headers and the account and take-over titles continue the same naming
		/// rule.
		/// </summary>
		public string Header_SelectDispatchTerritoryBase { get { return _terms["Header_SelectDispatchTerritoryBase"]; } }
		public string Header_SelectDispatchUnit { get { return _terms["Header_SelectDispatchUnit"]; } }
		public string Title_AccountSetting { get { return _terms["Title_AccountSetting"]; } }
		public string SubTitle_AccountSetting { get { return _terms["SubTitle_AccountSetting"]; } }
		public string Title_TakeOverWorld { get { return _terms["Title_TakeOverWorld"]; } }
		public string SubTitle_TakeOverWorld { get { return _terms["SubTitle_TakeOverWorld"]; } }
		public string Title_TakeOverConfirmation { get { return _terms["Title_TakeOverConfirmation"]; } }
		public string Title_TakeOverCards { get { return _terms["Title_TakeOverCards"]; } }
		public string Title_TakeOverCardsConfirmation { get { return _terms["Title_TakeOverCardsConfirmation"]; } }
		public string Title_PictureBox { get { return _terms["Title_PictureBox"]; } }
		/// <summary>
		/// Offer texts; OfferRewardReceiveCP and OfferRewardNone are alternative results chosen by
		/// the caller.
		/// </summary>
		public string OfferExplainText { get { return _terms["OfferExplainText"]; } }
		public string OpenOfferButtonText { get { return _terms["OpenOfferButtonText"]; } }
		public string RewardText { get { return _terms["RewardText"]; } }
		public string OfferRewardReceiveCP { get { return _terms["OfferRewardReceiveCP"]; } }
		public string OfferRewardNone { get { return _terms["OfferRewardNone"]; } }
		public string OfferCP { get { return _terms["OfferCP"]; } }
		/// <summary>
		/// War deck settings labels; the exit warning is a separate key.
		/// </summary>
		public string WarDeckSettingsTitle { get { return _terms["WarDeckSettingsTitle"]; } }
		public string WarDeckSettingsCardCount { get { return _terms["WarDeckSettingsCardCount"]; } }
		public string WarDeckSettingsBalloon { get { return _terms["WarDeckSettingsBalloon"]; } }
		public string WarDeckSettingsExitWarning { get { return _terms["WarDeckSettingsExitWarning"]; } }
		/// <summary>
		/// War map and reward labels; WarRewardFormat holds a template, and no reward data is
		/// inserted here.
		/// </summary>
		public string WarMap { get { return _terms["WarMap"]; } }
		public string WarMapButtonLabel { get { return _terms["WarMapButtonLabel"]; } }
		public string WarRewardList { get { return _terms["WarRewardList"]; } }
		public string WarReward { get { return _terms["WarReward"]; } }
		public string WarRewardFormat { get { return _terms["WarRewardFormat"]; } }
		public string WarNoReward { get { return _terms["WarNoReward"]; } }
		public string WarRewardTypeHeader { get { return _terms["WarRewardTypeHeader"]; } }
		public string WarRewardNameHeader { get { return _terms["WarRewardNameHeader"]; } }
		/// <summary>
		/// Alliance and personal reward labels are two keys.
		/// </summary>
		public string WarAllianceReward { get { return _terms["WarAllianceReward"]; } }
		public string WarPersonalReward { get { return _terms["WarPersonalReward"]; } }
		public string WarResultRewardTemplate { get { return _terms["WarResultRewardTemplate"]; } }
		public string WarResult { get { return _terms["WarResult"]; } }
		public string WarDeckSettingsButton { get { return _terms["WarDeckSettingsButton"]; } }
		public string WarDeckSettingsNoticeMessage { get { return _terms["WarDeckSettingsNoticeMessage"]; } }
		/// <summary>
		/// War ranking labels: alliance, personal, point, defence and attack rankings plus a short
		/// form are independent entries.
		/// </summary>
		public string WarAllianceRanking { get { return _terms["WarAllianceRanking"]; } }
		public string WarPersonalRanking { get { return _terms["WarPersonalRanking"]; } }
		public string WarPointRanking { get { return _terms["WarPointRanking"]; } }
		public string WarPointRankingShort { get { return _terms["WarPointRankingShort"]; } }
		public string WarDefenceRanking { get { return _terms["WarDefenceRanking"]; } }
		public string WarAttackRanking { get { return _terms["WarAttackRanking"]; } }
		public string WarRankingNotice { get { return _terms["WarRankingNotice"]; } }
		public string WarDisplayPresent { get { return _terms["WarDisplayPresent"]; } }
		public string WarHistory { get { return _terms["WarHistory"]; } }
		public string WarAllianceOpponents { get { return _terms["WarAllianceOpponents"]; } }
		public string WarAlliancePersonalScore { get { return _terms["WarAlliancePersonalScore"]; } }
		/// <summary>
		/// War scheduling messages; times are never formatted by these properties.
		/// </summary>
		public string WarStartTime { get { return _terms["WarStartTime"]; } }
		public string WarNextMatchingMessage { get { return _terms["WarNextMatchingMessage"]; } }
		public string WarPreparationRemainingTime { get { return _terms["WarPreparationRemainingTime"]; } }
		public string WarNotNextMatchingMessage { get { return _terms["WarNotNextMatchingMessage"]; } }
		public string WarNotMoveMapMessage { get { return _terms["WarNotMoveMapMessage"]; } }
		public string WarRewardReceivingMessage { get { return _terms["WarRewardReceivingMessage"]; } }
		public string WarPersonalScore { get { return _terms["WarPersonalScore"]; } }
		public string WarRanking { get { return _terms["WarRanking"]; } }
		public string WarTotalEvaluation { get { return _terms["WarTotalEvaluation"]; } }
		public string WarEvaluation { get { return _terms["WarEvaluation"]; } }
		public string WarResultRank { get { return _terms["WarResultRank"]; } }
		public string WarRate { get { return _terms["WarRate"]; } }
		/// <summary>
		/// Three sign-specific variants sit beside the general WarRateValue; picking one by the
		/// sign of a rate happens outside this class.
		/// </summary>
		public string WarRateValue { get { return _terms["WarRateValue"]; } }
		public string WarRateValueAboveZero { get { return _terms["WarRateValueAboveZero"]; } }
		public string WarRateValueEqualZero { get { return _terms["WarRateValueEqualZero"]; } }
		public string WarRateValueBelowZero { get { return _terms["WarRateValueBelowZero"]; } }
		/// <summary>
		/// Score and rank labels for war results are plain lookups.
		/// </summary>
		public string WarScore { get { return _terms["WarScore"]; } }
		public string WarWins { get { return _terms["WarWins"]; } }
		public string WarResultScore { get { return _terms["WarResultScore"]; } }
		public string WarAllianceName { get { return _terms["WarAllianceName"]; } }
		public string WarMatchInformation { get { return _terms["WarMatchInformation"]; } }
		public string WarCurrentRank { get { return _terms["WarCurrentRank"]; } }
		public string WarFinalRank { get { return _terms["WarFinalRank"]; } }
		public string WarTotalScore { get { return _terms["WarTotalScore"]; } }
		public string WarAllianceHome { get { return _terms["WarAllianceHome"]; } }
		/// <summary>
		/// War tactics texts begin; remaining counts and points are supplied by callers.
		/// </summary>
		public string WarTilePointTitle { get { return _terms["WarTilePointTitle"]; } }
		public string WarDispatchManagement { get { return _terms["WarDispatchManagement"]; } }
		public string WarSchedule { get { return _terms["WarSchedule"]; } }
		public string WarPreMatchingMessage { get { return _terms["WarPreMatchingMessage"]; } }
		public string WarScheduleTimesFormat { get { return _terms["WarScheduleTimesFormat"]; } }
		public string WarUndefinedScheduleTime { get { return _terms["WarUndefinedScheduleTime"]; } }
		public string WarMatchingTimeLabel { get { return _terms["WarMatchingTimeLabel"]; } }
		public string WarPreparationTimeLabel { get { return _terms["WarPreparationTimeLabel"]; } }
		public string WarPlayTimeLabel { get { return _terms["WarPlayTimeLabel"]; } }
		public string WarNoPlanMessage { get { return _terms["WarNoPlanMessage"]; } }
		public string WarInputCoordinates { get { return _terms["WarInputCoordinates"]; } }
		public string WarRankingInfo { get { return _terms["WarRankingInfo"]; } }
		public string WarTacticsList { get { return _terms["WarTacticsList"]; } }
		public string WarTacticsPoint { get { return _terms["WarTacticsPoint"]; } }
		public string WarTacticsInvoking { get { return _terms["WarTacticsInvoking"]; } }
		public string WarRequireTacticsPointForNextConstruction { get { return _terms["WarRequireTacticsPointForNextConstruction"]; } }
		public string WarVillageCount { get { return _terms["WarVillageCount"]; } }
		public string WarTacticsRemainCount { get { return _terms["WarTacticsRemainCount"]; } }
		public string WarTacticsInvoke { get { return _terms["WarTacticsInvoke"]; } }
		public string WarTacticsInvokeConfirmation { get { return _terms["WarTacticsInvokeConfirmation"]; } }
		public string WarTacticsShow { get { return _terms["WarTacticsShow"]; } }
		public string WarTacticsEffectualListTitle { get { return _terms["WarTacticsEffectualListTitle"]; } }
		public string WarTacticsEffectualListHeading { get { return _terms["WarTacticsEffectualListHeading"]; } }
		public string WarTacticsEffectualNotExist { get { return _terms["WarTacticsEffectualNotExist"]; } }
		/// <summary>
		/// Start, preparation-end and finish texts are separate keys for each war phase.
		/// </summary>
		public string WarCheckResult { get { return _terms["WarCheckResult"]; } }
		public string WarStart { get { return _terms["WarStart"]; } }
		public string WarPreparationEnd { get { return _terms["WarPreparationEnd"]; } }
		/// <summary>
		/// The two deck-closed messages differ by phase and are looked up separately.
		/// </summary>
		public string NotOpenWarDeckWhenWarPreparationEnd { get { return _terms["NotOpenWarDeckWhenWarPreparationEnd"]; } }
		public string NotOpenWarDeckWhenBeforeMatch { get { return _terms["NotOpenWarDeckWhenBeforeMatch"]; } }
		public string WarFinish { get { return _terms["WarFinish"]; } }
		public string WarResultConfirmation { get { return _terms["WarResultConfirmation"]; } }
		public string WarResultNoReward { get { return _terms["WarResultNoReward"]; } }
		public string WarNoChatMessage { get { return _terms["WarNoChatMessage"]; } }
		public string WarInTutorialMessage { get { return _terms["WarInTutorialMessage"]; } }
		public string WarResultPanelTitle { get { return _terms["WarResultPanelTitle"]; } }
		/// <summary>
		/// Record and present labels; win and lose log texts are two keys.
		/// </summary>
		public string NewRecordMessage { get { return _terms["NewRecordMessage"]; } }
		public string ToPresent { get { return _terms["ToPresent"]; } }
		public string WarBestRecord { get { return _terms["WarBestRecord"]; } }
		public string WarLogResultWin { get { return _terms["WarLogResultWin"]; } }
		public string WarLogResultLose { get { return _terms["WarLogResultLose"]; } }
		/// <summary>
		/// User-count labels and their update notice are three entries.
		/// </summary>
		public string WarUserNum { get { return _terms["WarUserNum"]; } }
		public string WarUserNumUpdateNotice { get { return _terms["WarUserNumUpdateNotice"]; } }
		public string WarUserNumTitle { get { return _terms["WarUserNumTitle"]; } }
		/// <summary>
		/// Strife texts begin, mirroring several war keys under their own names; a war key never
		/// stands in for a strife key.
		/// </summary>
		public string StrifeMapButtonLabel { get { return _terms["StrifeMapButtonLabel"]; } }
		public string StrifeTeamReward { get { return _terms["StrifeTeamReward"]; } }
		public string StrifeResult { get { return _terms["StrifeResult"]; } }
		public string StrifeDeckSettingsButton { get { return _terms["StrifeDeckSettingsButton"]; } }
		public string StrifeDeckSettingsTitle { get { return _terms["StrifeDeckSettingsTitle"]; } }
		public string StrifeToMatching { get { return _terms["StrifeToMatching"]; } }
		public string StrifeRank { get { return _terms["StrifeRank"]; } }
		public string StrifePersonalRate { get { return _terms["StrifePersonalRate"]; } }
		public string StrifeStartTime { get { return _terms["StrifeStartTime"]; } }
		/// <summary>
		/// Entry and dissolve descriptions for strife are separate keys, one per dialog.
		/// </summary>
		public string StrifeBeforeEntryComment { get { return _terms["StrifeBeforeEntryComment"]; } }
		public string StrifeEntryAppointmentDescription { get { return _terms["StrifeEntryAppointmentDescription"]; } }
		public string StrifeEntryNoWarMatchesDescription { get { return _terms["StrifeEntryNoWarMatchesDescription"]; } }
		public string StrifeEntryAppointmentMatchText { get { return _terms["StrifeEntryAppointmentMatchText"]; } }
		public string StrifeEntryConfirmDialogDescription { get { return _terms["StrifeEntryConfirmDialogDescription"]; } }
		public string StrifeEntryedConfirmDialogDescription { get { return _terms["StrifeEntryedConfirmDialogDescription"]; } }
		public string StrifeDissolveConfirmDialogDescription { get { return _terms["StrifeDissolveConfirmDialogDescription"]; } }
		public string StrifeNotMoveMapMessage { get { return _terms["StrifeNotMoveMapMessage"]; } }
		public string StrifeMatchingTimeEndText { get { return _terms["StrifeMatchingTimeEndText"]; } }
		public string StrifePreparationTimeEndText { get { return _terms["StrifePreparationTimeEndText"]; } }
		public string StrifeDeckSettingsNoticeMessage { get { return _terms["StrifeDeckSettingsNoticeMessage"]; } }
		public string NotOpenStrifeDeckWhenWarPreparationEnd { get { return _terms["NotOpenStrifeDeckWhenWarPreparationEnd"]; } }
		public string StrifeStart { get { return _terms["StrifeStart"]; } }
		public string StrifeRewardReceivingMessage { get { return _terms["StrifeRewardReceivingMessage"]; } }
		public string StrifeFinishedMessage { get { return _terms["StrifeFinishedMessage"]; } }
		public string StrifeInformationDeckLabel { get { return _terms["StrifeInformationDeckLabel"]; } }
		public string StrifeWaitingToStart { get { return _terms["StrifeWaitingToStart"]; } }
		public string StrifeDissolveDialogMessage { get { return _terms["StrifeDissolveDialogMessage"]; } }
		/// <summary>
		/// Strife deck and team-name labels; own and opponent names are two keys, and no team name
		/// is inserted here.
		/// </summary>
		public string StrifeDeck { get { return _terms["StrifeDeck"]; } }
		public string StrifeGuidePanelTitle { get { return _terms["StrifeGuidePanelTitle"]; } }
		public string StrifeOwnTeamName { get { return _terms["StrifeOwnTeamName"]; } }
		public string StrifeOpponentTeamName { get { return _terms["StrifeOpponentTeamName"]; } }
		/// <summary>
		/// Point-ranking and rank-result labels for strife are independent lookups.
		/// </summary>
		public string StrifePointRankingRank { get { return _terms["StrifePointRankingRank"]; } }
		public string StrifePointRankingPoint { get { return _terms["StrifePointRankingPoint"]; } }
		public string StrifeCurrentRank { get { return _terms["StrifeCurrentRank"]; } }
		public string StrifeRankResult { get { return _terms["StrifeRankResult"]; } }
		/// <summary>
		/// The win-count label, text and suffix are three keys, assembled around a number by the
		/// caller.
		/// </summary>
		public string StrifeWinCountToRankUp { get { return _terms["StrifeWinCountToRankUp"]; } }
		public string StrifeWinCountToRankUpLabel { get { return _terms["StrifeWinCountToRankUpLabel"]; } }
		public string StrifeWinCountToRankUpSuffix { get { return _terms["StrifeWinCountToRankUpSuffix"]; } }
		/// <summary>
		/// Four grade names with unpadded suffixes 1 to 4; no method builds these keys from a
		/// number, so they are reachable by number only through the indexer.
		/// </summary>
		public string StrifeGradeName1 { get { return _terms["StrifeGradeName1"]; } }
		public string StrifeGradeName2 { get { return _terms["StrifeGradeName2"]; } }
		public string StrifeGradeName3 { get { return _terms["StrifeGradeName3"]; } }
		public string StrifeGradeName4 { get { return _terms["StrifeGradeName4"]; } }
		/// <summary>
		/// StrifeTileReport is distinct from TileReport above.
		/// </summary>
		public string StrifeTileReport { get { return _terms["StrifeTileReport"]; } }
		// Creditsボタン
		public string StaffCredit { get { return _terms["StaffCredit"]; } }
		// Thanks カテゴリ
		public string StaffCreditThanks { get { return _terms["StaffCreditThanks"]; } }
		/// <summary>
		/// The credit button caption is separate from the StaffCredit label just above.
		/// </summary>
		public string StaffCreditButton { get { return _terms["StaffCreditButton"]; } }
		// 「抽選」
		public string Lot { get { return _terms["Lot"]; } }
		// 「抽選」
		public string Title_Lot { get { return _terms["Title_Lot"]; } }
		// 「チケット抽選」
		public string Title_TicketLot { get { return _terms["Title_TicketLot"]; } }
		// 「特別抽選」
		public string Title_SpecialLot { get { return _terms["Title_SpecialLot"]; } }
		// 「箱詰め抽選」
		public string Title_BoxLot { get { return _terms["Title_BoxLot"]; } }
		// 「コラボ抽選」
		public string Title_CollaboLot { get { return _terms["Title_CollaboLot"]; } }
		// 「抽選ラインナップ」
		public string LotLineup { get { return _terms["LotLineup"]; } }
		// 「箱詰め抽選箱説明」
		public string BoxLotDescriptionPanel { get { return _terms["BoxLotDescriptionPanel"]; } }
		// 「カードがぎっしり詰まった貴重な抽選箱。一つのワールドにつき%s回限定で取扱中だから、この機会に挑戦してみよう。」
		public string BoxLotChangeDialog { get { return _terms["BoxLotChangeDialog"]; } }
		// 「詰め替え選択」
		public string ChangeBoxLot { get { return _terms["ChangeBoxLot"]; } }
		// 「選択中のスキル」
		public string SkillDetail { get { return _terms["SkillDetail"]; } }
		/// <summary>
		/// The add-candidate and success-rate labels are separate from SkillDetail and
		/// SkillUnionSuccessRate elsewhere.
		/// </summary>
		public string SkillDetailAddCandidate { get { return _terms["SkillDetailAddCandidate"]; } }
		public string SkillDetailSuccessRate { get { return _terms["SkillDetailSuccessRate"]; } }
		//　SOLD_OUT
		public string SoldOutText { get { return _terms["SoldOutText"]; } }
		// 「一日一回無料！うれしいね」
		public string LotFreeOnce { get { return _terms["LotFreeOnce"]; } }
		// 「カウンター」
		public string Counter { get { return _terms["Counter"]; } }
		// 「抽選しますか？」
		public string LotConfirmMessage { get { return _terms["LotConfirmMessage"]; } }
		// 「抽選履歴」
		public string LotHistory { get { return _terms["LotHistory"]; } }
		// 「抽選する」
		public string Draw { get { return _terms["Draw"]; } }
		// 「抽選しない」
		public string NotDraw { get { return _terms["NotDraw"]; } }
		// 「抽選を行う」
		public string DrawLot { get { return _terms["DrawLot"]; } }
		// 「所持カード」
		public string CardHoldersCount { get { return _terms["CardHoldersCount"]; } }
		// 「ライト\r抽選」
		public string LotLiteButtonText { get { return _terms["LotLiteButtonText"]; } }
		// 「ゴールド\r抽選」
		public string GoldLotButtonText { get { return _terms["GoldLotButtonText"]; } }
		// 「REAM限定\r抽選」
		public string CPReamLotButtonText { get { return _terms["CPReamLotButtonText"]; } }
		// 「ゴールド\rチケット\r抽選」
		public string GoldLotTicketNameButtonText { get { return _terms["GoldLotTicketNameButtonText"]; } }
		// 「REAM\rゴールド\rチケット\r抽選」
		public string ReamGoldLotTicketNameButtonText { get { return _terms["ReamGoldLotTicketNameButtonText"]; } }

		// 「ワイドリピーター\n特別割引中！\nさらにお得\nに使用できる\nチケットの\n消費量も２倍」
		public string DiscountGoldLotCP { get { return _terms["DiscountGoldLotCP"]; } }
		// 「１日２回限定\nこのチャンスを\nお見逃しなく」
		public string DiscountGoldLotLimit { get { return _terms["DiscountGoldLotLimit"]; } }
		// 「残りカード枚数：」
		public string RemainingCardCount { get { return _terms["RemainingCardCount"]; } }
		// 「購入限度数：」
		public string BuyLimitCount { get { return _terms["BuyLimitCount"]; } }
		// 「購入限度数設定」
		public string BuyLimitSet { get { return _terms["BuyLimitSet"]; } }
		// 「購入限度数」
		public string ReamGoldLotBuyLimitCount { get { return _terms["ReamGoldLotBuyLimitCount"]; } }
		// 「ライト\nお手軽！５枚抽選」
		public string LotLite { get { return _terms["LotLite"]; } }
		// 「ゴールド\nおすすめ！１６枚抽選」
		public string LotGold { get { return _terms["LotGold"]; } }
		// 「最高ランクのレアカードが勢ぞろい!!」
		public string ReamLotGold { get { return _terms["ReamLotGold"]; } }
		// 「特別\n創世の女神に御っ願い！」
		public string SpecialLot { get { return _terms["SpecialLot"]; } }
		// 「箱詰め\n自作抽選箱」
		public string BoxLot { get { return _terms["BoxLot"]; } }
		// 「コラボ\n用いて抽選する」
		public string CollaboLot { get { return _terms["CollaboLot"]; } }
		// 「コラボ\n貯めて抽選する」
		public string CollaboPointLot { get { return _terms["CollaboPointLot"]; } }
		// 「再抽選」
		public string ReamCollaboLot { get { return _terms["ReamCollaboLot"]; } }
		// 「女神のチケット」
		public string TicketLot_Goddess { get { return _terms["TicketLot_Goddess"]; } }
		// 「チャンピオンのチケット」
		public string TicketLot_Champion { get { return _terms["TicketLot_Champion"]; } }
		// 「ヒーローのチケット」
		public string TicketLot_Hero { get { return _terms["TicketLot_Hero"]; } }
		// 「ナイトのチケット」
		public string TicketLot_Knight { get { return _terms["TicketLot_Knight"]; } }
		// %s = CP（　コイン）
		public string N_CP { get { return _terms["N_CP"]; } }
		// %s = CP（　チケット）
		public string N_Tickets { get { return _terms["N_Tickets"]; } }
		// 「（　%sチケット）」
		public string TicketLotDrawCost { get { return _terms["TicketLotDrawCost"]; } }
		// 「女神」
		public string TicketOfGoddess { get { return _terms["TicketOfGoddess"]; } }
		// 「チャンピオン」
		public string TicketOfChampion { get { return _terms["TicketOfChampion"]; } }
		// 「ヒーロー」
		public string TicketOfHero { get { return _terms["TicketOfHero"]; } }
		// 「ナイト」
		public string TicketOfKnight { get { return _terms["TicketOfKnight"]; } }
		// 「ゴールド抽選チケット」
		public string GoldLotTicket { get { return _terms["GoldLotTicket"];  } }
		// 「REAM限定用ゴールド抽選チケット」
		public string ReamGoldLotTicket { get { return _terms["ReamGoldLotTicket"];  } }
		// 「ぜんぶチェック」
		public string CheckAll { get { return _terms["CheckAll"]; } }
		// 「無料レア空け」
		public string CheckFree { get { return _terms["CheckFree"]; } }
		// 「すべてチェックしました」
		public string CheckAllMessage { get { return _terms["CheckAllMessage"]; } }
		// 「選択中のカードを売却\nしませんか？」
		public string SellRedraw { get { return _terms["SellRedraw"]; } }
		// 「コモンのみの場合は\n売却できません」
		public string SellCommonOnlyRedraw { get { return _terms["SellCommonOnlyRedraw"]; } }
		// 「選択した中にコモンカードがありません」
		public string NothingCommonCard { get { return _terms["NothingCommonCard"]; } }
		// 「カードをプレゼントボックス\nへ送りますか？」
		public string LotCardSendPresentBox { get { return _terms["LotCardSendPresentBox"]; } }
		// 「抽選箱詰め替え」
		public string BoxLotConfirmChange { get { return _terms["BoxLotConfirmChange"]; } }
		// 「一世界につき %s 回の抽選できる抽選箱です。\napc現在の抽選箱はあと %s 回抽選ができます。」
		public string BoxLotUseLimitOverComment { get { return _terms["BoxLotUseLimitOverComment"]; } }
		// 「%s を作成できます。」
		public string BoxLotChangeBoxDialogUseLimitCountDescriptionText { get { return _terms["BoxLotChangeBoxDialogUseLimitCountDescriptionText"]; } }
		// 「カードぎっしり」
		public string BoxLotChangeBoxDialogLimitCardCountDescriptionText { get { return _terms["BoxLotChangeBoxDialogLimitCardCountDescriptionText"]; } }
		// 指定した数を設定する
		public string CardHolderLimitDialogTitle { get { return _terms["CardHolderLimitDialogTitle"]; } }
		// 所持カード数が多すぎて読み込みが\r遅くなるのを防ぐために、定期的に\r所持カードを整理する必要があります。
		public string CardHolderLimitDialogComment { get { return _terms["CardHolderLimitDialogComment"]; } }
		/// <summary>
		/// The extend caption is looked up on its own; the limit value itself is not part of this
		/// class.
		/// </summary>
		public string CardHolderLimitDialogExtend { get { return _terms["CardHolderLimitDialogExtend"]; } }
		// カード所持数が 3000件になります。\n持てるカード数を増やしますか？
		public string ConfirmPurchaseExpandCardHolder { get { return _terms["ConfirmPurchaseExpandCardHolder"]; } }
		/// <summary>
		/// This scarcity message is one of several lack-of texts; each resource has its own key.
		/// </summary>
		public string KPScarceMessage { get { return _terms["KPScarceMessage"]; } }
		// コラボポイントが足りません
		public string CollaboPointScarceMessage { get { return _terms["CollaboPointScarceMessage"]; } }
		// 「持ってる！」　%s=> カード名
		public string HaveCard { get { return _terms["HaveCard"]; } }
		// 「ライト抽選」
		public string LotLiteResult { get { return _terms["LotLiteResult"]; } }
		// 「ゴールド抽選」
		public string LotGoldResult { get { return _terms["LotGoldResult"]; } }
		// 「ゴールド抽選」
		public string ReamLotGoldResult { get { return _terms["ReamLotGoldResult"]; } }
		// 「特別抽選」
		public string SpecialLotResult { get { return _terms["SpecialLotResult"]; } }
		// 「チャンス抽選」
		public string ChanceLotResult { get { return _terms["ChanceLotResult"]; } }
		// 「箱詰め抽選」
		public string BoxLotResult { get { return _terms["BoxLotResult"]; } }
		// 「チケット抽選」
		public string TicketLotResult { get { return _terms["TicketLotResult"]; } }
		// 「コラボ抽選」
		public string CollaboLotResult { get { return _terms["CollaboLotResult"]; } }
		// 「特別抽選」 %d:582  %s:日替わり
		public string DrawSpecialLotButtonText { get { return _terms["DrawSpecialLotButtonText"]; } }
		// 「%s抽選」
		public string DrawSpecialLotButtonPurchaseLimitText { get { return _terms["DrawSpecialLotButtonPurchaseLimitText"]; } }
		// 「ワールド\n番号限定」
		public string SpecialLotWorldNumberRestrictions { get { return _terms["SpecialLotWorldNumberRestrictions"]; } }
		// 「1日限定\1回だけ」
		public string SpecialLotLimitOneDaySale { get { return _terms["SpecialLotLimitOneDaySale"]; } }
		// 「抽選する\人数制限あり」
		public string SpecialLotPrivateNumberRestrictions { get { return _terms["SpecialLotPrivateNumberRestrictions"]; } }
		// 「ワールド限定」 %d:582  %s:日替わり
		public string SpecialLotPurchaseLimitWorldNumberRestrictions { get { return _terms["SpecialLotPurchaseLimitWorldNumberRestrictions"]; } }
		// 「一日一回限定」
		public string SpecialLotPurchaseLimitOneDaySale { get { return _terms["SpecialLotPurchaseLimitOneDaySale"]; } }
		// 「抽選者の制限あり」
		public string SpecialLotPurchaseLimitPrivateNumberRestrictions { get { return _terms["SpecialLotPurchaseLimitPrivateNumberRestrictions"]; } }
		// 「ツイートする」
		public string Tweet { get { return _terms["Tweet"]; } }
		// 「レアカード抽選賞」
		public string RareCardGet { get { return _terms["RareCardGet"]; } }
		// 「ツイートしますか？」
		public string TweetDialogTitle { get { return _terms["TweetDialogTitle"]; } }
		// チケットが足りません
		public string LackOfTicketMessage { get { return _terms["LackOfTicketMessage"]; } }
		// カード抽選
		public string LotGetCardMessage { get { return _terms["LotGetCardMessage"]; } }
		// 消費チケット／残り枚数
		public string TicketConsumedText { get { return _terms["TicketConsumedText"]; } }
		// 抽選箱残りカード枚数
		public string BoxLotResultRemainingText { get { return _terms["BoxLotResultRemainingText"]; } }
		// カード所持数
		public string NowCardHolderText { get { return _terms["NowCardHolderText"]; } }
		/// <summary>
		/// Redraw captions for different payment kinds are separate keys.
		/// </summary>
		public string UseCpRedraw { get { return _terms["UseCpRedraw"]; } }
		// チケットで引き直す
		public string TicketRedraw { get { return _terms["TicketRedraw"]; } }
		// 全てのカードがチェック済みです
		public string AlreadyCheckCard { get { return _terms["AlreadyCheckCard"]; } }
		// 売却するカードが確認出来ない為、実行できません
		public string WillSellCardsCheck { get { return _terms["WillSellCardsCheck"]; } }
		// 選択中のカードを売却し\r再抽選を行います。
		public string SellAndDrawCardConfirm { get { return _terms["SellAndDrawCardConfirm"]; } }
		// 売却して引き直す
		public string SellAndDraw { get { return _terms["SellAndDraw"]; } }
		// レアリティの高いカードがあります。 \r売却してもよろしいですか？
		public string WarningSellUnCommon { get { return _terms["WarningSellUnCommon"]; } }
		// 続行することで、
		// 上限値を増やすためにゴールド抽選が
		// 取扱対象外になります。
		public string WarningSelectionBoxRarity { get { return _terms["WarningSelectionBoxRarity"];  } }
		// 詰め替え前の抽選箱にカードが%d枚残っています。\r本当に詰め替えますか？
		public string BoxLotBoxNotEmptyMessage { get { return _terms["BoxLotBoxNotEmptyMessage"]; } }
		// 抽選箱が空です。詰め替えが\r必要です。
		public string BoxLotBoxEmptyNotification { get { return _terms["BoxLotBoxEmptyNotification"]; } }
		// 抽選に必要な交換所ポイント\rが不足しています。\r交換所貯まったCOを\r確認して下さい！
		public string RunningOutPointMessage { get { return _terms["RunningOutPointMessage"]; } }
		// ゲージ：カードゲット率 %s
		public string ChanceLotGauge { get { return _terms["ChanceLotGauge"]; } }
		// ゲージ：100%　(200回達成状態)
		public string ChanceLotGaugeMax { get { return _terms["ChanceLotGaugeMax"]; } }
		// +10%(10回達成ごと)
		public string ChanceLotGaugeIncreaseLevel1 { get { return _terms["ChanceLotGaugeIncreaseLevel1"]; } }
		// +20%(40回達成ごと)
		public string ChanceLotGaugeIncreaseLevel2 { get { return _terms["ChanceLotGaugeIncreaseLevel2"]; } }
		// +30%(80回達成ごと)
		public string ChanceLotGaugeIncreaseLevel3 { get { return _terms["ChanceLotGaugeIncreaseLevel3"]; } }
		// +50%(150回達成ごと)
		public string ChanceLotGaugeIncreaseLevel4 { get { return _terms["ChanceLotGaugeIncreaseLevel4"]; } }
		// チャンスゲージが最大になりました。\nグレードカード\n抽選が可能になりました。\n抽選を行いますか？
		public string ChanceLotMaxMessage { get { return _terms["ChanceLotMaxMessage"]; } }
		/// <summary>
		/// The draw and max labels for the chance lot are two entries; the gauge value is not
		/// computed here.
		/// </summary>
		public string DrawChanceLot { get { return _terms["DrawChanceLot"]; } }
		/// <summary>
		/// Any percentage or count mentioned in the gauge texts is whatever the loaded value says;
		/// these properties only return stored text.
		/// </summary>
		public string MaxChanceLot { get { return _terms["MaxChanceLot"]; } }
		// 抽選したカードはプレゼントボックスに送られます。\n「抽選」から貰えます。
		public string ChanceLotSendPresentBoxMessage { get { return _terms["ChanceLotSendPresentBoxMessage"]; } }
		// 残り%s回
		public string BoxLotEffectMessageForTouch { get { return _terms["BoxLotEffectMessageForTouch"]; } }
		// 「抽選箱を選択して下さい」
		public string BoxLotDetailBalloonText { get { return _terms["BoxLotDetailBalloonText"]; } }
		// 残り回数：
		public string BoxLotDetailCurrentBoxLot { get { return _terms["BoxLotDetailCurrentBoxLot"]; } }
		// 「抽選箱を開ける」
		public string BoxLotDetailFirstMessage { get { return _terms["BoxLotDetailFirstMessage"]; } }
		// 「詰め替える」
		public string BoxLotDetailNormalMessage { get { return _terms["BoxLotDetailNormalMessage"]; } }
		// 「抽選箱を選択」
		public string BoxLotDetailBoxSelectionButton { get { return _terms["BoxLotDetailBoxSelectionButton"]; } }
		// 「【%s】が空の状態です。\n抽選するには詰め替えが必要になります。」
		public string BoxLotEmptyDialog { get { return _terms["BoxLotEmptyDialog"]; } }
		/// <summary>
		/// The other-lineup label sits among box lot texts but is looked up independently.
		/// </summary>
		public string BoxLotOtherLineUp { get { return _terms["BoxLotOtherLineUp"]; } }
		// 「抽選箱を詰め替える」
		public string BoxLotLineUpChangeBoxLot { get { return _terms["BoxLotLineUpChangeBoxLot"]; } }
		// 「封入されているカード」
		public string BoxLotLineUpTitle { get { return _terms["BoxLotLineUpTitle"]; } }
		// 「残り枚数：%d枚」
		public string BoxLotLineUpTitleWithRemainingNumber { get { return _terms["BoxLotLineUpTitleWithRemainingNumber"]; } }
		// 「移動する」
		public string GoToBoxLot { get { return _terms["GoToBoxLot"]; } }

		/// <summary>
		/// Collaboration lot labels: point, draw and point-draw captions are three keys.
		/// </summary>
		public string CollaboLotPointLabel { get { return _terms["CollaboLotPointLabel"]; } }
		public string CollaboLotDrawButtonLabel { get { return _terms["CollaboLotDrawButtonLabel"]; } }
		public string CollaboLotDrawPointLotButtonLabel { get { return _terms["CollaboLotDrawPointLotButtonLabel"]; } }
		/// <summary>
		/// CollaboPoint is separate from CollaboLotPointLabel above.
		/// </summary>
		public string CollaboPoint { get { return _terms["CollaboPoint"]; } }

		// 倍速
		public string DoubleSpeed { get { return _terms["DoubleSpeed"]; } }
		// Turn {0}: Start
		public string BattlePlaybackTurnStart { get { return _terms["BattlePlaybackTurnStart"]; } }
		// Turn{0} : Passive skill phase
		public string BattlePlaybackPassiveSkillPhase { get { return _terms["BattlePlaybackPassiveSkillPhase"]; } }
		// Turn{0} : Ability phase
		public string BattlePlaybackAbilityPhase { get { return _terms["BattlePlaybackAbilityPhase"]; } }
		// Start
		public string BattlePlaybackStart { get { return _terms["BattlePlaybackStart"]; } }
		// {0}、{1}、{2}、{3}、{4}、{5} が開始しました。
		public string BattlePlaybackSecretParameter { get { return _terms["BattlePlaybackSecretParameter"]; } }

		// すでにこのIDは指定の作業でログイン済みです。\n選択し直して下さい
		public string FacebookAlreadyLoginedMessage { get { return _terms["FacebookAlreadyLoginedMessage"]; } }

		// ログインがキャンセルされました。
		public string FacebookLoginCanceledMessage { get { return _terms["FacebookLoginCanceledMessage"]; } }

		// fb連携しました。\nゲームの初めからログインはじめます。
		public string FacebookLoginCompleteDialogMessage { get { return _terms["FacebookLoginCompleteDialogMessage"]; } }
		#region AgeConfirmation
		/// <summary>
		/// Twelve age-confirmation keys end the table. The Format entries hold templates only: no
		/// age or amount is inserted here, and placeholders come back untouched.
		/// </summary>
		public string AgeConfirmationTitle { get { return _terms["AgeConfirmationTitle"]; } }
		public string AgeConfirmationDescription { get { return _terms["AgeConfirmationDescription"]; } }
		public string AgeConfirmationAgeLabel { get { return _terms["AgeConfirmationAgeLabel"]; } }
		public string AgeConfirmationPurchasableMoneyLabel { get { return _terms["AgeConfirmationPurchasableMoneyLabel"]; } }
		/// <summary>
		/// The age format keys cover a single age, a range, a lower bound and an upper bound;
		/// choosing among the four is left to the caller.
		/// </summary>
		public string AgeConfirmationAgeFormat { get { return _terms["AgeConfirmationAgeFormat"]; } }
		public string AgeConfirmationAgeRangeFormat { get { return _terms["AgeConfirmationAgeRangeFormat"]; } }
		public string AgeConfirmationAgeLessFormat { get { return _terms["AgeConfirmationAgeLessFormat"]; } }
		public string AgeConfirmationAgeGreaterEqualFormat { get { return _terms["AgeConfirmationAgeGreaterEqualFormat"]; } }
		/// <summary>
		/// Purchase-limit formats and the limitless texts are separate keys; a missing one throws
		/// only when its own property is read.
		/// </summary>
		public string AgeConfirmationPurchasableMoneyFormat { get { return _terms["AgeConfirmationPurchasableMoneyFormat"]; } }
		public string AgeConfirmationPurchasableMoneyLimitFormat { get { return _terms["AgeConfirmationPurchasableMoneyLimitFormat"]; } }
		public string AgeConfirmationPurchasableMoneyLimitless { get { return _terms["AgeConfirmationPurchasableMoneyLimitless"]; } }
		public string AgeConfirmationPurchasableMoneyLimitlessMessage { get { return _terms["AgeConfirmationPurchasableMoneyLimitlessMessage"]; } }

		#endregion
		#endregion
	}
}
