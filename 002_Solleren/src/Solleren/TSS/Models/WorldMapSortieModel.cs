/*
 * Drives the dispatch panel on the world map. LoadStatus fetches the troop status for the current
 * village and tile, keeps it with the enemy combat power and the collabo bonus list, and then
 * raises the status load and change notifications. The other members read that state to build the
 * warning text, enable the sortie and reinforcement buttons, and fill the value texts. CurrentUnit
 * picks a unit by tab from the world map's current village. Building the warning text or updating
 * the buttons also raises TutorialIndexChanged, which points the tutorial at the confirm button or
 * clears it.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Map;
using Solleren.TSS.NowLoading;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using UnityEngine;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// 世界地図の派兵
    /// </summary>
    public class WorldMapSortieModel : SortieModel
    {
        /// <summary>
        /// Receives a tutorial and a screen offset. UpdateButtonsAndText sends null and a zero
        /// vector to clear it.
        /// </summary>
        public event Action<Tutorial, Vector3> TutorialIndexChanged;

        /// <summary>
        /// カードレアリティ依存コラボボーナスポイントリスト
        /// </summary>
        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; private set; }


        /// <summary>
        /// The indicator ends whether or not the load failed; on failure the previous status is kept.
        /// </summary>
        public override void LoadStatus(int currentVillageId)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            GameModel.Current.StartTask(
                GameModel.Current.Api.GetUnitTroopStatusAsync(currentVillageId, CurrentTileX, CurrentTileY)
                    .OnComplete(
                        t =>
                        {
                            GameModel.Current.IndicatorController.EndIndicator();
                            if (t.Error == null)
                            {
                                // All three fields are replaced before OnStatusLoad and
                                // OnStatusChange run, so handlers read the new
                                // CurrentUnitTroopStatus. CurrentTileX and CurrentTileY should
                                // already hold the target tile, because they are sent with the
                                // request.
                                loadedStatuses = t.Result.UnitTroopStatus;
                                enemyCombatpower = t.Result.EnemyCombatPower;
                                CardRarityCollaboPointBonusList = t.Result.CardRarityCollaboPointBonusList;
                                OnStatusLoad(CurrentUnitTroopStatus, CurrentTileX, CurrentTileY);
                                OnStatusChange();
                            }
                        }));
        }

        /// <summary>
        /// Each warning that applies adds its own line. When none apply, the text stays empty, the
        /// tutorial is pointed at the confirm button at offset (42, -30), and an empty string is
        /// returned. Otherwise a red tag is put in front of the whole text.
        /// </summary>
        public override string GetDispatchWarningText(MapModelBase mapModel, MapTileData mapTileData)
        {
            //[#24162A]派兵可能[-]
            //[#FF3C3C]派兵不可能[-]

            // ウォーニング
            string text = string.Empty;

            // ラボラトリー不足
            if (!mapModel.IsLaboratoryExists(this, mapTileData.Detail))
            {
                text += TermDefinition.Instance.HaveNotLaboratory + "\n";
            }

            // 士気が足りないユニットがいる
            if (!GameModel.Current.Card.Units.IsAllUnitMemberMoralMax(CurrentUnit.UnitId))
            {
                text += TermDefinition.Instance.ThisUnitInsufficientMorale + "\n";
            }

            // 名声不足
            if (mapModel.IsDisplayLackFame(this, mapTileData.Detail))
            {
                text += TermDefinition.Instance.DispatchCheckFame + "\n";
            }

            // ワールドマップでのみ表示：ベースキャンプ踏破禁止警告
            if (!string.IsNullOrEmpty(CurrentUnitTroopStatus.TroopAllianceMemberMessage))
            {
                text += CurrentUnitTroopStatus.TroopAllianceMemberMessage + "\n";
            }

            // ユニットにNPC配置の特殊能力を持ったカードが入っているかチェック
            if (GameModel.Current.Collabo.IsCollaboBonusEnabled(CardRarityCollaboPointBonusList))
            {
                // NPC配置の特殊能力を持ったカードのボーナスポイント計算
                var collaboPoint = GameModel.Current.Collabo.GetCollboBonusPercent(mapModel.SortieModel.CurrentUnit.CardIds, CardRarityCollaboPointBonusList);

                text += "[#24162A]" + TermDefinition.Instance.CollaboExtraNPCAnnouncementMessage + "\n";
                text += "[#FF3C3C]" + TermDefinition.Instance.GetCollaboPointLabel.Trim() +
                    string.Format(TermDefinition.Instance.PercentUp, collaboPoint).Trim() + "\n";
            }

            // The collabo lines also make the text non-empty, so an enabled collabo bonus on its
            // own stops the tutorial from being pointed.
            if (string.IsNullOrEmpty(text))
            {
                TutorialIndexChange(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.ConfirmButtonIndicator),
                                    new Vector3(42, -30));

            }

            if (!string.IsNullOrEmpty(text))
            {
                text = "[#FF3C3C]" + text;
            }

            return text;
        }

        /// <summary>
        /// Both flags start from the server flags, where 0 means allowed. They are forced false
        /// when there is no unit or it is empty, when the unit is moving (MoveType not 0), when the
        /// target is the current village, or when any of its cards is in the troop production
        /// queue. With no troop status, the text stays empty and both buttons are disabled.
        /// </summary>
        public override void UpdateButtonsAndText(int currentVillageId, SpriteText sortieText, UIButton sortieButton, UIButton reinforcementButton)
        {
            sortieText.Text = string.Empty;
            var canSortie = false;
            var canReinforce = false;
            if (CurrentUnitTroopStatus != null)
            {
                canSortie = CurrentUnitTroopStatus.CanDispatchFlg == 0;
                canReinforce = CurrentUnitTroopStatus.CanReinforceFlg == 0;
                if (CurrentUnit == null || CurrentUnit.IsEmpty)
                {
                    canSortie = false;
                    canReinforce = false;
                }
                else
                {
                    // ユニットが基地外で動いている
                    if (CurrentUnit.MoveType != 0)
                    {
                        canSortie = false;
                        canReinforce = false;
                    }

                    // 自分のStaytion
                    if (currentVillageId == TgtVillageId)
                    {
                        canSortie = false;
                        canReinforce = false;
                    }

                    // カードが製造キューにある（カードが製造されている）
                    var queueText = string.Empty;
                    // Null card slots are skipped, and the loop stops at the first card found in
                    // production.
                    foreach (var cardId in CurrentUnit.CardIds)
                    {
                        if (cardId != null && GameModel.Current.Card.TroopQueue.GetByCardID(cardId.Value) != null)
                        {
                            queueText = "[#FF3C3C]" + TermDefinition.Instance.TroopProducing;
                            canSortie = false;
                            canReinforce = false;
                            break;
                        }
                    }

                    var text = GetDispatchFlagText(CurrentUnitTroopStatus.CanDispatchFlg);

                    // Dispatch flag text wins over the production text. The beginner protection
                    // line is added using the final flags.
                    sortieText.Text = string.IsNullOrEmpty(text) ? queueText : text;
                    sortieText.Text += GetBeginnerProtectText(canSortie, canReinforce);
                }

            }

            sortieButton.controlIsEnabled = canSortie;
            reinforcementButton.controlIsEnabled = canReinforce;

            TutorialIndexChange(null, Vector3.zero); // チュートリアル出現座標をリセットする
        }

        /// <summary>
        /// マップの表示パネル下部テキストの更新（初心者保護期間の終了日時を表示）
        /// </summary>
        public string GetBeginnerProtectText(bool canSortie, bool canReinforce)
        {
            string text = string.Empty;
            if (GameModel.Current.User.BeginnerProtectedDate != null)
            {
                if (canSortie || canReinforce)
                {

                    //DateTime変換
                    var editDate = DateTime.Parse(GameModel.Current.User.BeginnerProtectedDate);

                    //月/日 時:分のフォーマットの文字列を取得
                    string showDate = string.Format("{0:d}/{1:d} {2:d2}:{3:d2}", editDate.Month, editDate.Day, editDate.Hour, editDate.Minute);

                    text = "[#24162A]" + string.Format(TermDefinition.Instance.BeginnerBoostLimitDate, showDate);
                }
            }

            return text;
        }

        /// <summary>
        /// チュートリアルのイベント
        /// </summary>
        /// <param name="tutorial"></param>
        /// <param name="pos"></param>
        public void TutorialIndexChange(Tutorial tutorial, Vector3 pos)
        {
            // Checks for subscribers so raising the event with no listeners does nothing.
            if (TutorialIndexChanged != null)
            {
                TutorialIndexChanged(tutorial, pos);
            }
        }

        public override List<string> GetDispatchDataLabels()
        {
            return new List<string>()
                                    {
                                        TermDefinition.Instance.ArrivalDispatchTime + ":", //到着時間
                                        TermDefinition.Instance.UnitTotalDestroy + ":", //撃破数
                                        TermDefinition.Instance.UnitTotalCombatpower + ":", //戦力
                                        TermDefinition.Instance.EnemyUnitTotalCombatpower + ":" //戦力
                                    };
        }

        /// <summary>
        /// Builds destroy count, total combat power and enemy power, in that order. Enemy power
        /// shows EvaluationUnknown until LoadStatus has set it. Otherwise it is prefixed with the
        /// color from GetCombatEvaluationColor.
        /// </summary>
        public override List<string> GetDispatchDataValueTexts(UnitTroopStatus data, int totalCombatPower)
        {
            var valueList = new List<string>();

            valueList.Add(data.TotalDestroy.ToString());
            valueList.Add(totalCombatPower.ToString());
            valueList.Add(enemyCombatpower == null ? TermDefinition.Instance.EvaluationUnknown : GetCombatEvaluationColor(data) + enemyCombatpower.ToString());

            return valueList;
        }

        public override Unit CurrentUnit
        {
            get
            {
                // Units are looked up by the world map's current village, not by the target tile.
                var units = GameModel.Current.Card.Units.GetByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId);
                var unit = default(Unit);

                // If the tab index is past the list, the result is null. For example, with 2
                // units, tab 2 returns null.
                if (units.Count > CurrentTabNo)
                {
                    unit = units[CurrentTabNo];
                }

                return unit;
            }
        }
    }
}
