/*
 * Drives the sortie panel on the war map: LoadStatus fetches troop status for the current tile
 * from the war or strife call, stores it with the enemy combat power and raises load and change
 * notifications. UpdateButtonsAndText then enables the sortie and reinforcement buttons from the
 * status flags and the current unit, and the remaining members format warning and dispatch texts.
 * The current unit is taken from the war card model by current village and selected tab.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.RPC;
using System.Collections.Generic;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 戦争用出兵パネルデータ
	/// </summary>
	public class WarMapSortieModel : SortieModel
	{
		public WarMapSortieModel()
		{
		}
		
		private WarCardModel cardModel
		{
			get { return GameModel.Current.War.Card; }
		}

		/// <summary>
		/// 出兵情報を取得します。
		/// </summary>
		/// <param name="currentVillageId">村ID</param>
		public override void LoadStatus(int currentVillageId)
		{
			// The indicator is ended first in the callback, so it closes whether or not the call
			// failed.
			GameModel.Current.IndicatorController.BeginIndicator();

			if (GameModel.Current.War.IsStrife) {
				GameModel.Current.StartTask(
					GameModel.Current.Api.GetStrifeUnitTroopStatusAsync(currentVillageId, CurrentTileX, CurrentTileY).OnComplete(t => {
						GameModel.Current.IndicatorController.EndIndicator();

						if (t.Error == null) {
							// The status and enemy power are stored before the notifications so
							// handlers see the new values; on error nothing is stored or raised.
							loadedStatuses = t.Result.UnitTroopStatus;
							enemyCombatpower = t.Result.EnemyCombatPower;

							OnStatusLoad (CurrentUnitTroopStatus, CurrentTileX, CurrentTileY);
							OnStatusChange();
						}
					})
				);
			} else {
				GameModel.Current.StartTask(
					GameModel.Current.Api.GetWarUnitTroopStatusAsync(currentVillageId, CurrentTileX, CurrentTileY).OnComplete(t => {
						GameModel.Current.IndicatorController.EndIndicator();

						if (t.Error == null) {
							loadedStatuses = t.Result.UnitTroopStatus;
							enemyCombatpower = t.Result.EnemyCombatPower;

							OnStatusLoad (CurrentUnitTroopStatus, CurrentTileX, CurrentTileY);
							OnStatusChange();
						}
					})
				);
			}
		}

		public override string GetDispatchWarningText(MapModelBase mapModel, MapTileData mapTileData)
		{
			string warnings = string.Empty;
			if (!string.IsNullOrEmpty(CurrentUnitTroopStatus.TroopAllianceMemberMessage)) {
				warnings += CurrentUnitTroopStatus.TroopAllianceMemberMessage;
			}
			if (!string.IsNullOrEmpty(warnings)) {
				// The colour tag is added only when some text exists, so no warning yields an
				// empty string.
				warnings = "[#FF3C3C]" + warnings;
			}
			return warnings;
		}

		public override void UpdateButtonsAndText(int currentVillageId, SpriteText sortieText, UIButton sortieButton, UIButton reinforcementButton)
		{
			// 出兵・援軍ボタンの制御
			sortieText.Text = string.Empty;
			bool enableSortieButton = false;
			bool enableReinforcementButton = false;
			
			if(CurrentUnitTroopStatus != null)
			{
				// A flag value of 0 enables its button; the checks below can only turn buttons
				// off, e.g. CanDispatchFlg 0 still gives a disabled sortie button when the unit is
				// not garrisoned.
				enableSortieButton = CurrentUnitTroopStatus.CanDispatchFlg == 0;
				enableReinforcementButton = CurrentUnitTroopStatus.CanReinforceFlg == 0;
				if(CurrentUnit == null || CurrentUnit.IsEmpty)
				{
					// ユニットが一部隊も無い場合は出兵不可
					enableSortieButton = false;
					enableReinforcementButton = false;
				}
				else
				{
					if(CurrentUnit.MoveType != (int)Unit.MoveTypes.Juchu)
					{
						// 駐屯中のユニットは出兵不可
						enableSortieButton = false;
						enableReinforcementButton = false;
					}
					// Matching source and target blocks only the sortie; reinforcement keeps its
					// earlier state.
					if(currentVillageId == TgtVillageId)
					{
						// 出兵元の村と出兵先の村が一緒の場合は出兵不可
						enableSortieButton = false;
					}
					
					sortieText.Text = GetDispatchFlagText(CurrentUnitTroopStatus.CanDispatchFlg);
				}
			}
			
			sortieButton.controlIsEnabled = enableSortieButton;
			reinforcementButton.controlIsEnabled = enableReinforcementButton;
		}

		public override List<string> GetDispatchDataLabels() 
		{
			return new List<string> {
				TermDefinition.Instance.ArrivalDispatchTime + ":",
				TermDefinition.Instance.UnitTotalCombatpower + ":",
				TermDefinition.Instance.EnemyUnitTotalCombatpower + ":"
			};
		}

		public override List<string> GetDispatchDataValueTexts(UnitTroopStatus data, int totalCombatPower)
		{
			List<string> dataValueTexts = new List<string>();
			dataValueTexts.Add( totalCombatPower.ToString());
			// Without an enemy combat power from the server, the unknown-evaluation term replaces
			// the coloured value.
			dataValueTexts.Add( enemyCombatpower.HasValue ? 
			                   GetCombatEvaluationColor(data) + enemyCombatpower.ToString() : TermDefinition.Instance.EvaluationUnknown);			
			return dataValueTexts;
		}

		public override Unit CurrentUnit
		{
			get {
				List<Unit> units = cardModel.Units.GetByVillageId(GameModel.Current.War.MapModel.Village.CurrentVillageId);
				Unit unit = null;
				// Returns null when the selected tab index is past the village's unit count.
				if (units.Count > CurrentTabNo)
				{
					unit = units[CurrentTabNo];
				}
				return unit;
			}
		}
	}
}
