/*
 * Abstract base for the sortie and dispatch screens. It holds the selected tile, target village
 * and tab, plus the troop statuses in loadedStatuses, which the screen's own subclass fills.
 * CurrentUnitTroopStatus picks the status for the subclass's CurrentUnit. The text helpers turn
 * server flag codes into term strings with a color prefix. Changing the tab raises StatusChanged,
 * and subclasses report loaded statuses through OnStatusLoad, which raises StatusLoaded.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.Models
{
	public abstract class SortieModel : IDisposable
	{
		public event Action StatusChanged;

		public event Action<UnitTroopStatus, int, int> StatusLoaded;

		public int CurrentTileX { get; set; }

		public int CurrentTileY { get; set; }

		/// <summary>
		/// 大占領戦の対象都市のIDを参照する変数
		/// </summary>
		/// <value>大占領戦の対象都市のID</value>
		public int? TgtVillageId { get; set; }

		protected int currentTabNo = 0;

		/// <summary>
		/// タブの情報
		/// </summary>
		/// <value>タブ情報</value>
		public int CurrentTabNo {
			get { return currentTabNo; }
			// StatusChanged fires on every set, even when the value is the same as before.
			set { currentTabNo = value; OnStatusChange(); }
		}

		/// <summary>
		/// Returns the first status whose UnitId matches CurrentUnit. It returns null when no
		/// statuses are loaded, when there is no current unit, or when nothing matches.
		/// </summary>
		public UnitTroopStatus CurrentUnitTroopStatus {
			get {
				if (loadedStatuses == null) {
					return null;
				}

				if (CurrentUnit == null) {
					return null;
				}

				foreach (UnitTroopStatus data in loadedStatuses) {
					if (data.UnitId != CurrentUnit.UnitId) {
						continue;
					}
					return data;
				}
				return null;
			}
		}

		/// <summary>
		/// Null until statuses are loaded; CurrentUnitTroopStatus treats null as "no status".
		/// </summary>
		protected IEnumerable<UnitTroopStatus> loadedStatuses;

		protected int? enemyCombatpower;

		/// <summary>
		/// A zero or negative span gives the current time. For example, with Now at 12:00:00 and a
		/// 90-second span, the result shows 12:01:30.
		/// </summary>
		public static string GetArrivalTimeString(TimeSpan span)
		{
			DateTime arrivalTime = GameModel.Current.Now;
			if ( span.Ticks > 0 ) {
				arrivalTime += span;
			}
			return string.Format("{0:yyyy/MM/dd HH:mm:ss}", arrivalTime);
		}

		/// <summary>
		/// 支援理由のパラメータから理由の文章を取得する
		/// </summary>
		/// <returns>支援理由の文書</returns>
		/// <param name="dispatchFlag">識別番号</param>
		public string GetDispatchFlagText(int dispatchFlag)
		{
			// Each known flag appends exactly one term; an unknown flag leaves the text empty.
			string text = string.Empty;
			string topText = "[#FF3C3C]";

			switch (dispatchFlag)
			{
			case SortieValues.DispatchFlag.STATE_HOLIDAY:
				text += TermDefinition.Instance.DispatchImpossibleHoliday;
				break;
			case SortieValues.DispatchFlag.STATE_AILLIANCE_FALL:
				text += TermDefinition.Instance.DispatchImpossibleAllianceFall;
				break;
			case SortieValues.DispatchFlag.STATE_MY_USER_FALL:
				text += TermDefinition.Instance.DispatchImpossibleMyUserFall;
				break;
			case SortieValues.DispatchFlag.STATE_ENEMY_USER_FALL:
				text += TermDefinition.Instance.DispatchImpossibleEnemyUserFall;
				break;
			case SortieValues.DispatchFlag.STATE_ENEMY_ALLIANCE_FALL:
				text += TermDefinition.Instance.DispatchImpossibleEnemyAllianceFall;
				break;
			case SortieValues.DispatchFlag.STATE_NON_AGGRESSION:
				text += TermDefinition.Instance.DispatchImpossibleNonAggression;
				break;
			case SortieValues.DispatchFlag.STATE_PROTECT:
				text += TermDefinition.Instance.DispatchImpossibleProtect;
				break;
			case SortieValues.DispatchFlag.STATE_BEGINNER:
				text += TermDefinition.Instance.DispatchImpossibleBeginner;
				break;
			case SortieValues.DispatchFlag.STATE_NEIGHBOR:
				text += TermDefinition.Instance.DispatchImpossibleAdjoin;
				break;
			case SortieValues.DispatchFlag.STATE_MORALE:
				text += TermDefinition.Instance.WarThisUnitInsufficientMorale;
				break;
			case SortieValues.DispatchFlag.STATE_TERRITORY:
				var term = TermDefinition.Instance;
				// The same territory flag shows strife or war wording, depending on whether the
				// current war is a strife.
				text += GameModel.Current.War.IsStrife ? term.StrifeNotDispatchTheirTerritory : term.WarNotDispatchTheirTerritory;
				break;
			default:
				break;
			}

			// The color prefix is added only when there is text, so an unknown flag yields a plain
			// empty string.
			return text.Length > 0 ? topText + text : string.Empty;
		}

		/// <summary>
		/// 支援・種別変更可能フラグのパラメータから理由の文章を取得する
		/// </summary>
		/// <returns>文章</returns>
		/// <param name="reinforceFlag">Reinforce flag.</param>
		public string DisplayReinforceFlagText(int reinforceFlag)
		{
			string text = string.Empty;
			string topText = "[#FF3C3C]";

			switch (reinforceFlag)
			{
			case SortieValues.ReinforceFlag.STATE_POSSIBLE:
				text += TermDefinition.Instance.ReinforcePossible;
				// Only the "possible" case swaps in a different prefix, so it displays in a
				// different color from the refusal reasons.
				topText = "[#24162A]";
				break;
			case SortieValues.ReinforceFlag.STATE_AILLIANCE:
				text += TermDefinition.Instance.ReinforceImpossibleAlliance;
				break;
			case SortieValues.ReinforceFlag.STATE_LIMIT:
				text += TermDefinition.Instance.ReinforceImpossibleLimit;
				break;
			case SortieValues.ReinforceFlag.STATE_VACANT:
				text += TermDefinition.Instance.ReinforceImpossibleVacant;
				break;
			default:
				break;
			}

			// The trailing newline lets callers stack this text above other lines.
			return text.Length > 0 ? topText + text + "\n" : string.Empty;
		}

		public abstract void LoadStatus(int currentVillageId);

		/// <summary>
		/// 上部表示ラベルに表示するデテール情報のリストを返却します
		/// </summary>
		/// <returns>ラベルリスト</returns>
		public abstract List<string> GetDispatchDataLabels();

		/// <summary>
		/// 上部表示ラベルに表示するデテール情報のリストをデータをもとに生成したテキストのリストを返却します
		/// </summary>
		/// <returns>テキストデータリスト</returns>
		public abstract List<string> GetDispatchDataValueTexts(UnitTroopStatus data, int totalCombatPower);

		/// <summary>
		/// マップの設定を参考に支援警告のテキストを返却します
		/// </summary>
		/// <param name="mapModel">Map.</param>
		public abstract string GetDispatchWarningText(MapModelBase mapModel, TSS.Map.MapTileData mapTileData);

		public abstract void UpdateButtonsAndText(int currentVillageId, SpriteText sortieText, UIButton sortieButton, UIButton reinforcementButton);

		/// <summary>
		/// 戦闘判定の色をテキストで指定します
		/// </summary>
		/// <param name="data">現在表示しているカード情報</param>
		/// <returns></returns>
		protected string GetCombatEvaluationColor(UnitTroopStatus data)
		{
			// A missing status or a missing evaluation yields no color tag, the same as
			// STATE_NONE.
			if (data == null) {
				return string.Empty;
			}

			if (!data.CombatEvaluation.HasValue) {
				return string.Empty;
			}

			switch (data.CombatEvaluation.Value)
			{
			case SortieValues.CombatEvaluation.STATE_BLUE_PLUS:
				return "[#00BFFF]";
			case SortieValues.CombatEvaluation.STATE_BLUE:
				return "[#00FFFF]";
			case SortieValues.CombatEvaluation.STATE_NONE:
				return string.Empty;
			case SortieValues.CombatEvaluation.STATE_RED:
				return "[#FF0000]";
			case SortieValues.CombatEvaluation.STATE_RED_PLUS:
				return "[#FF4500]";
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// 支援ユニット情報を取得
		/// </summary>
		/// <returns>ユニット情報</returns>
		public abstract Unit CurrentUnit { get; }

		/// <summary>
		/// The null check lets the event be raised when nobody has subscribed.
		/// </summary>
		protected void OnStatusChange()
		{
			if (StatusChanged != null) {
				StatusChanged();
			}
		}

		protected void OnStatusLoad(UnitTroopStatus unit, int tileX, int tileY)
		{
			if (StatusLoaded != null) {
				StatusLoaded(unit, tileX, tileY);
			}
		}

		public void Dispose()
		{
		}
	}
}
