/*
 * Shared card-side logic for the game model: the constructor creates the card set, the unit set
 * and the troop and battle queues, and this class derives current values from stored snapshots. HP
 * and morale are stored as a value plus last and full recovery times. GetNowHp and GetNowMorale
 * interpolate between these through NowRate, and TouchNowHpAndMorale writes the interpolated
 * values back as a new snapshot. Troop limits combine village room, the training cap from small
 * master data and current mana. Many virtual members have empty, zero or null bodies for derived
 * classes, while the protected On...Complete methods apply server results to the queues and units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.View;
using Solleren.TSS.Models.Card;
using Solleren.TSS.Models;

namespace Solleren.TSS.Models
{
    public abstract class CardModelBase : ModelBase
    {
        public CardModelBase(GameModel game) : base(game)
        {
            this.Cards = new CardSet(game);
            this.Units = new UnitSet(this);
            this.TroopQueue = new TroopQueue(game);
            this.BattleQueue = new BattleQueue(game);
        }

        /// <summary>
        /// -1 means no unit is being edited; it is the starting value and the value the setter
        /// treats as silent.
        /// </summary>
        private int _EditingUnitId = -1;

        public event Action CardStatusUpdated;
        public event Action EditingUnitIdUpdated;

        /// <summary>
        /// 現在持っているカード情報
        /// </summary>
        public CardSet Cards { get; private set; }

        /// <summary>
        /// 編成中の部隊情報の管理
        /// </summary>
        public UnitSet Units { get; private set; }
        /// <summary>
        /// 輸送情報キュー
        /// </summary>
        public TroopQueue TroopQueue { get; private set; }
        /// <summary>
        /// 出撃情報キュー
        /// </summary>
        public BattleQueue BattleQueue { get; protected set; }
        /// <summary>
        /// 最大所持数
        /// </summary>
        public virtual int MaxCardNum { get; set; }
        /// <summary>
        /// クエスト報酬で拡張された所持数
        /// </summary>
        public virtual int RewardExtendCardNum{ get; set; }        
        /// <summary>
        /// 編成中の部隊ID
        /// </summary>
        public int EditingUnitId { 
            get{
                return _EditingUnitId;
            }
            // Assigning any value other than -1 raises EditingUnitIdUpdated, even when the value
            // is unchanged; assigning -1 clears the id without notifying listeners.
            set{
                _EditingUnitId = value;
                if(_EditingUnitId != -1){
                    if(EditingUnitIdUpdated != null){
                        EditingUnitIdUpdated();
                    }
                }
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        protected void UpdateStatus()
        {
            // Protected so that derived classes can raise CardStatusUpdated after changing card
            // data; with no subscribers nothing happens.
            if (this.CardStatusUpdated != null) {
                // カードに更新があったとき
                this.CardStatusUpdated();
            }
        }
        /// <summary>
        /// 編成中ユニットの取得
        /// </summary>
        /// <returns>編成中ユニット</returns>
        public Unit GetEditingUnit()
        {
            return this.Units.GetById(this.EditingUnitId);
        }
        /// <summary>
        /// 編成に追加できるかチェック
        /// </summary>
        /// <returns></returns>
        public bool CanTroop(int cardId)
        {
            // True when GetMaxTroopCount is positive, so both the room limit and the current mana
            // must allow at least one troop.
            return (GetMaxTroopCount(cardId) > 0);
        }

        /// <summary>
        /// 編成時の兵数最大値取得
        /// </summary>
        /// <returns></returns>
        public int GetMaxTroopCountWithoutMana( int cardId )
        {
            // Without small master data the training cap is unknown, so the method reports that no
            // troops can be added.
            if(Game.Master.SmallMasters.Data == null)
            {
                return 0;
            }
            int maxSetTroop;
            int userCardMaxSetTroop;
            
            // A card already placed in a unit is limited by the free room in that unit's village.
            // An unplaced card gets the largest VillageTroopMax of any village, without
            // subtracting troops already placed there.
            Unit unit = Units.GetByCardId(cardId);
            CardCharacter card = Game.Card.Cards.GetById(cardId);
            // カード配置前は村に配置されているカードの中で最大兵数を取る
            if(unit != null)
            {
                Village village = Game.WorldMap.Village.Villages.GetById<Village>(unit.VillageId);
                userCardMaxSetTroop = GetMaxTroopCountByVillage(village);
            }
            else
            {
                userCardMaxSetTroop = 0;
                foreach(Village v in Game.WorldMap.Village.Villages.GetList<Village>())
                {
                    int villageMaxSetTroop = v.VillageTroopMax;
                    if(villageMaxSetTroop > userCardMaxSetTroop)
                        userCardMaxSetTroop = villageMaxSetTroop;
                }
            }
            
            // Clamps the result so that the card's current TroopCount plus the addition stays
            // within TrainTroopCountMax, then floors it at 0. Example: free room 200, a card
            // holding 900 and a cap of 1000 give 100; a card holding 1100 gives -100, which
            // becomes 0.
            int trainTroopCountMax = Game.Master.SmallMasters.Data.TrainTroopCountMax;
            if(userCardMaxSetTroop + card.TroopCount > trainTroopCountMax)
            {
                userCardMaxSetTroop = trainTroopCountMax - card.TroopCount;
            }
            if(userCardMaxSetTroop < 0)
            {
                userCardMaxSetTroop = 0;
            }
            maxSetTroop = userCardMaxSetTroop;
            return maxSetTroop;
        }

        /// <summary>
        /// 編成確定時の兵数最大値取得
        /// </summary>
        /// <returns></returns>
        public int GetMaxTroopCount( int cardId )
        {
            // The result is the smaller of the room from GetMaxTroopCountWithoutMana and the whole
            // number of troops the current mana pays for. Example: 250 mana at 60 per troop
            // truncates to 4, so a room of 100 returns 4.
            CardMasterPair cmp = Cards.GetCardAndMaster(cardId);
            double nowMana = GameModel.Current.City.ResourceStatus.GetCurrentMana(GameModel.Current.Now);
            int reqMana = GetRequiredMana(cmp.Master);
            int maxSetTroopByMana = (int)(nowMana / reqMana);
            int maxSetTroop = GetMaxTroopCountWithoutMana(cardId);
            
            if(maxSetTroop > maxSetTroopByMana)
                maxSetTroop = maxSetTroopByMana;
            return maxSetTroop;
        }
        
        private int GetMaxTroopCountByVillage(Village village)
        {
            // Free room is the village's VillageTroopMax minus the troops all units have already
            // placed in it. This can be negative; GetMaxTroopCountWithoutMana floors it at 0
            // later.
            int maxCount=village.VillageTroopMax - Units.GetTotalVillageTroopCount(village.VillageId);
            return maxCount;
        }
        
        /// <summary>
        /// 出撃コスト取得
        /// </summary>
        /// <param name="mst"></param>
        /// <returns></returns>
        public int GetRequiredMana(CardCharacterMaster mst)
        {
            // RequiredManaByCost is indexed by cost minus one, so a card of cost 3 reads element
            // 2; the cost is cast to int before indexing.
            return GameModel.Current.Master.GetRarityMaster(mst).RequiredManaByCost[(int) mst.Cost - 1];
        }
        
        /// <summary>
        /// 出撃時間取得
        /// </summary>
        /// <param name="mst"></param>
        /// <returns></returns>
        public int GetRequiredTime(CardCharacterMaster mst)
        {
            // Uses the same cost-minus-one indexing as GetRequiredMana, applied to the rarity
            // master's time table.
            return GameModel.Current.Master.GetRarityMaster(mst).RequiredTimeByCost[(int) mst.Cost - 1];
        }
        
        /// <summary>
        /// 出撃可能フラグ再取得までの時間を取得
        /// </summary>
        /// <param name="cardId">カードID</param>
        /// <param name="time">残時間</param>
        /// <param name="remainingTimeText">フォーマット</param>
        /// <param name="warningText">行軍中に返す文字列</param>
        /// <param name="boost">強調表示するかどうか null の場合はなにもしない</param>
        /// <returns>フォーマット文字列</returns>
        public string SetRecoveryTime(int cardId, string time, string remainingTimeText, string warningText, bool? boost)
        {
            // A card whose unit is not in Stay shows warningText instead of a countdown.
            Unit unit = Units.GetByCardId(cardId);
            if(unit != null)
            { 
                if(unit.MoveType != (int)UnitSet.MoveType.Stay)
                {
                    return warningText;
                }
            }
            if((time != null) && (time != ""))
            {
                // Remaining time is the parsed target time minus the game clock. A time already
                // past, or a null or empty string, yields an empty string.
                TimeSpan span = DateTime.Parse(time) - GameModel.Current.Now;
                if(span.Ticks >= 0)
                {
                    // Hours come from TotalHours, so they can run past 24; with 26h 5m 3s left,
                    // the format receives 26, 5 and 3. When boost is true, a markup tag is placed
                    // before the formatted text.
                    string normalText = (boost != null && boost.Value) ? "[#F0FF00]" : string.Empty;
                    normalText += String.Format(remainingTimeText, (int)(span.TotalHours), span.Minutes, span.Seconds); 
                    return normalText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// カードステータス情報の取得
        /// </summary>
        /// <remarks>なぜこれ作ったのか、今となっては謎なので<see cref="GetCardParameter(CardMasterPair,CardCharacterMaster.CardParameter,bool)"></see> を直接使ってください</remarks>
        /// <param name="cardId"></param>
        /// <param name="statusParameter"></param>
        /// <param name="isIncludeTroopBonus"></param>
        /// <returns></returns>
        public double GetCardParameter(int cardId, CardCharacterMaster.CardParameter statusParameter, bool isIncludeTroopBonus)
        {
            CardMasterPair pair = Cards.GetCardAndMaster(cardId);
            return GetCardParameter(pair, statusParameter, isIncludeTroopBonus);
        }
        
        
        public double GetCardParameter(CardMasterPair pair, CardCharacterMaster.CardParameter statusParameter, bool isIncludeTroopBonus)
        {
            double pointA;
            if (isIncludeTroopBonus){
                // When the troop bonus is requested and the bonus value is null, the method falls
                // back to the base status.
                double? result = pair.Card.GetBonusStatus(statusParameter);
                pointA = result != null? result.Value : pair.Card.GetBaseStatus(statusParameter);
            }else{
                pointA = pair.Card.GetBaseStatus(statusParameter);
            }
            return pointA;
        }

        /// <summary>
        /// カード1枚の戦闘力を取得
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int GetCombatPower(int cardId, bool isIncludeTroopBonus)
        {
            return Cards.GetById(cardId).GetCombatPower(isIncludeTroopBonus);
        }

        /// <summary>
        /// カード複数の戦闘力の合計を取得
        /// </summary>
        /// <param name="cardIds"></param>
        /// <returns></returns>
        public int CalculateTotalCombatPower(int?[] cardIds, bool isIncludeTroopBonus)
        {
            int result = 0;
            // Null slots are skipped, so an array holding only empty slots sums to 0.
            foreach (int? id in cardIds){
                if(id != null ){
                    result += GetCombatPower(id.Value, isIncludeTroopBonus);
                }
            }
            return result;
        }

        /// <summary>
        /// Rarityチェック
        /// </summary>
        /// <param name="materialCardId">素材カードID</param>
        /// <param name="rarity">素材カードのレアリティ</param>
        /// <returns>検査結果</returns>
        public bool CheckRarity(int materialCardId, Rarity rarity)
        {
            return CheckRarity(new int[] { materialCardId }, rarity);
        }

        /// <summary>
        /// Rarityチェック
        /// </summary>
        /// <remarks>このメソッドを使うくらいなら<see cref="CardSort.SortByRarity(int[])"/> を使ったほうが良い</remarks>
        /// <param name="materialCardIds">素材カードIDリスト</param>
        /// <param name="rarity">素材カードのレアリティ</param>
        /// <returns>検査結果</returns>
        public bool CheckRarity(IEnumerable<int> materialCardIds, Rarity rarity)
        {
            // True if at least one listed card's master rarity is at or above the given rarity; an
            // empty sequence gives false.
            return materialCardIds.Any(cardId =>
            {
                CardMasterPair pair = this.Cards.GetCardAndMaster(cardId);
                return pair.Master.Rarity >= rarity;
            });
        }

        /// <summary>
        /// 既に上位互換スキル所持チェック
        /// </summary>
        /// <param name="materialCardId">素材カードID</param>
        /// <returns>検査結果</returns>
        public bool CheckUnion(int materialCardId)
        {
            return CheckUnion(new int[] { materialCardId });
        }

        /// <summary>
        /// 既に上位互換スキル所持チェック
        /// </summary>
        /// <remarks>このメソッドを使うくらいなら<see cref="CardSort.GetUnioned(System.Collections.Generic.List{CardCharacter})"/> を使ったほうが良い</remarks>
        /// <param name="materialCardIds">素材カードIDリスト</param>
        /// <returns>検査結果</returns>
        public bool CheckUnion(IEnumerable<int> materialCardIds)
        {
            // True if any listed card has a UnionCount of 1 or more; an empty sequence gives
            // false.
            return materialCardIds.Any(card =>
            {
                CardMasterPair pair = Cards.GetCardAndMaster(card);
                return pair.Card.UnionCount >= 1;
            });
        }

        public int GetSkillMasterMaxId()
        {
            Cache<List<SkillMaster>> skill = GameModel.Current.Master.Skills;
            // Returns 0 while the skill master cache has no data.
            if (skill.Data == null) return 0;

            return skill.Data.Max(x => x.SkillId);
        }

        /// <summary>
        /// 限界突破可能かをチェック
        /// </summary>
        /// <param name="materialCardId"></param>
        /// <returns></returns>
        public bool CheckLimitParameter(int materialCardId)
        {
            CardMasterPair pair = this.Cards.GetCardAndMaster(materialCardId);
            CardCharacter card = pair.Card;
            
            // True only when, for every one of the six parameters, the limit value is no greater
            // than the card's base value for it.
            return 
                (card.GetLimitCardParameter(CardCharacterMaster.CardParameter.MAX_HP) <= card.BaseMaxHp
              && card.GetLimitCardParameter(CardCharacterMaster.CardParameter.MAX_MP) <= card.BaseMaxMp
              && card.GetLimitCardParameter(CardCharacterMaster.CardParameter.ATTACK) <= card.BaseAttack
              && card.GetLimitCardParameter(CardCharacterMaster.CardParameter.SPEED) <= card.BaseSpeed
              && card.GetLimitCardParameter(CardCharacterMaster.CardParameter.MOVE) <= card.BaseMove
              && card.GetLimitCardParameter(CardCharacterMaster.CardParameter.DESTROY) <= card.BaseDestroy);
        }

        /// <summary>
        /// 採用枠追加時のサーバー通信
        /// </summary>
        public void PurchaseAddCost(int index, ChargeItemMaster.ItemId itemId, Action<PurchaseUpDeckCostResponse> successFunc)
        {
            // The completion callback ends the indicator whether or not the call failed, so each
            // BeginIndicator is paired with one EndIndicator.
            GameModel.Current.IndicatorController.BeginIndicator();
            GameModel.Current.StartTask(
                GameModel.Current.Api.PurchaseUpDeckCostAsync(index, (int)itemId).OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        PurchaseUpDeckCostResponse response = t.Result;
                        // Login user info is refreshed from the response, along with the task's
                        // start and end times, before successFunc runs; on error successFunc is
                        // not called.
                        Game.SetLoginUserInfo(response.LoginUserInfo, t.StartTime, t.EndTime);
                        successFunc(response);
                    }
                    GameModel.Current.IndicatorController.EndIndicator();
                }));
        }

        /// <summary>
        /// カードの回復時間を考慮した体力取得
        /// </summary>
        /// <remarks>なぜこれ作ったのか、今となっては謎なので<see cref="GetNowHp(int,bool)"></see> を使ってください</remarks>
        public virtual int GetNowHp(int cardId)
        {
            return GetNowHp(cardId, false);
        }

        /// <summary>
        /// カードの回復時間を考慮した体力取得
        /// ユーザーカードを見ているケースは以下
        /// 　１）ショップにて表示時
        /// 　２）データ同期の直後
        /// 通常はNowRate()内で行軍中ならば状態回復しない処理を行うが
        /// 当該ケースでは強制表示を行わせる必要があり
        /// isForceCalc:trueの引数にて行っている
        /// </summary>
        public int GetNowHp(int cardId, bool isForceCalc)
        {
            CardMasterPair pair = Cards.GetCardAndMaster(cardId);
            int maxHp = pair.Card.MaxHp;
            int nowHp = pair.Card.Hp;
            Unit unit = Units.GetByCardId(cardId);

            // ユニットの取得
            if (unit != null)
            {
                // 行軍の場合は現在値回復しない
                if (unit.MoveType != (int)UnitSet.MoveType.Stay)
                {
                    // A moving unit's card returns its stored Hp even when isForceCalc is true.
                    // This check runs before NowRate, and NowRate is the only place that reads the
                    // flag.
                    return nowHp;
                }
            }
            // 今HPがMAXでない場合は現在のレートを計算する
            if (nowHp < maxHp)
            {
                double rate = NowRate(cardId, pair.Card.LastRecoveryHpDate, pair.Card.FullRecoveryHpDate, isForceCalc);
                // Stored Hp is the value at LastRecoveryHpDate, and the missing part is restored
                // in proportion to the rate, then truncated. Example: max 1000, stored 400 and
                // rate 0.5 give 400 + 300 = 700.
                nowHp += (int)((maxHp - pair.Card.Hp) * rate);
            }

            return nowHp;
        }

        public int GetMaxHp(int cardId)
        {
            CardMasterPair pair = Cards.GetCardAndMaster(cardId);
            return pair.Card.MaxHp;
        }

        /// <summary>
        /// HP バーの増加率 (0-1.0) を取得
        /// </summary>
        public virtual float GetHpRate(CardMasterPair pair, bool displayBonus)
        {
            // 使用する場面では既に最新の状態となっている為、強制表示の使用を行わない
            int nowHp = GetNowHp(pair.Card.CardId);
            int maxHp = GetMaxHp(pair.Card.CardId);
            // Current HP comes from GetNowHp without forcing, so a card in a moving unit shows its
            // stored HP.
            return (float)nowHp / (float)maxHp;
        }

        public virtual string GetHpText(CardMasterPair pair, bool displaysBonus, string maxHpText)
        {
            // 使用する場面では既に最新の状態となっている為、強制表示の使用を行わない
            if (IsHpGaugeHide(displaysBonus))
            {
                // When the gauge is hidden, only maxHpText is returned. Otherwise the text is a
                // markup tag, then the current HP and a slash, then maxHpText, for example
                // 700/1000 after the tag.
                return maxHpText;
            }

            int nowHp = GetNowHp(pair.Card.CardId);
            string t = "[#FFFFFF]" + nowHp.ToString() + "/";
            return t + maxHpText;
        }

        public virtual bool IsHpGaugeHide(bool displaysBonus)
        {
            // The base rule hides the gauge whenever bonuses are not displayed; derived classes
            // can override it.
            return !displaysBonus;
        }

        public int GetNowMorale(int cardId)
        {
            return GetNowMorale(cardId, false);
        }
        /// <summary>
        /// カードの回復時間を考慮した士気取得
        /// 　設計内容はGetNowHpと同様
        /// </summary>
        public virtual int GetNowMorale(int cardId, bool isForceCalc)
        {
            CardCharacter card = Cards.GetById(cardId);
            int nowMorale = card.Morale;
            Unit unit = Units.GetByCardId(cardId);

            // 行軍の場合は現在値回復しない
            if (unit != null && unit.MoveType != (int)UnitSet.MoveType.Stay)
            {
                return nowMorale;
            }
            // 士気がMAXでない場合は現在のレートを計算する
            if (nowMorale < 100)
            {
                double rate = NowRate(cardId, card.LastRecoveryMoraleDate, card.FullRecoveryMoraleDate, isForceCalc);
                // Morale treats 100 as full: a stored 40 with rate 0.5 becomes 40 + (100 - 40) *
                // 0.5 = 70.
                nowMorale += (int)((100 - card.Morale) * rate);
            }

            return nowMorale;
        }

        public int GetNowTroops(int cardId)
        {
            return GetNowTroops(cardId, false);
        }

        /// <summary>
        /// 現在の状態回復割合を返す
        /// </summary>
        protected double NowRate(int cardId, string lastDateStr, string fullDateStr, bool isForceCalc)
        {
            // The rate stays 0 when the card's unit is moving and isForceCalc is false, or when no
            // full-recovery time is stored.
            double rate = 0;
            Unit unit = Units.GetByCardId(cardId);

            // ユニットの取得
            // 移動中の場合はレート０で計算把握
            if (unit == null || !unit.IsMoving() || isForceCalc)
            {
                if (!string.IsNullOrEmpty(fullDateStr))
                {
                    DateTime fullTime = DateTime.Parse(fullDateStr);
                    DateTime lastTime = DateTime.Parse(lastDateStr);

                    DateTime now = GameModel.Current.Now;

                    // A last-recovery time at or after the full-recovery time counts as fully
                    // recovered.
                    if (lastTime >= fullTime)
                    {
                        rate = 1;
                    }
                    else
                    {
                        // 次回Fullまでの時間
                        TimeSpan nextFullTime = fullTime - lastTime;
                        // The rate is the part of the recovery window already elapsed on the game
                        // clock. Example: last 10:00, full 12:00 and now 11:30 give 5400 / 7200 =
                        // 0.75; the clamps below keep values outside the window within 0 to 1.
                        rate = (now - lastTime).TotalSeconds / nextFullTime.TotalSeconds;

                        // イレギュラー補正
                        if (rate > 1) rate = 1.0;
                        if (rate < 0) rate = 0.0;
                    }
                }
            }

            return rate;
        }

        /// <summary>
        /// 現在HPと、Moraleを更新
        /// </summary>
        /// <param name="cardId"></param>
        public void TouchNowHpAndMorale(int cardId)
        {
            CardCharacter card = Cards.GetById(cardId);

            // Both recovery dates get the same game time, so later NowRate calls measure from this
            // snapshot.
            string time = Game.Now.ToString();

            // Each value is computed before its date is overwritten, because GetNowHp and
            // GetNowMorale read the old last-recovery date. isForceCalc lets NowRate ignore
            // IsMoving, but a unit not in Stay still keeps its stored values.
            card.Hp = GetNowHp(cardId, true);
            card.LastRecoveryHpDate = time;

            card.Morale = GetNowMorale(cardId, true);
            card.LastRecoveryMoraleDate = time;
        }

        /// <summary>
        /// 輸送時の兵数から、パーティー画面の表示を変更する
        /// </summary>
        /// <param name="pair">カード</param>
        public void UpdateTroopBonus(CardMasterPair pair)
        {
            // Base GetNowTroops returns 0, so without an override the bonus is updated for zero
            // troops.
            int nowTroops = GetNowTroops(pair.Card.CardId);
            UpdateTroopBonus(pair, nowTroops);
        }

        /// <summary>
        /// 合成などで編成に30を超えるなど禁止している場合にエラーメッセージを出すために使う
        /// </summary>
        /// <param name="ids"></param>
        public double GetTotalCost(IEnumerable<int?> ids)
        {
            // Adds each master Cost as a double, skipping null ids and ids for which no pair is
            // found; an empty sequence gives 0.
            double result = 0;
            foreach (int? id in ids)
            {
                if (id == null)
                {
                    continue;
                }
                CardMasterPair pair = Cards.GetCardAndMaster(id.Value);
                if (pair == null)
                {
                    continue;
                }
                result += pair.Master.Cost;
            }
            return result;
        }

        /// <summary>
        /// 指定したカードに対する現在の兵数を合算する
        /// </summary>
        public virtual int GetTotalTroopCount(IEnumerable<int?> ids)
        {
            // The base returns 0; derived classes supply the real total.
            return 0;
        }

        /// <summary>
        /// カード売却処理を行います。
        /// </summary>
        public virtual void SellCardCharacter(IEnumerable<int> cardIds, Action<SellCardCharacterResponse> successFunc)
        {
        }
        
        /// <summary>
        /// カード売却ロックの処理を行います。
        /// </summary>
        public virtual Task<ProtectCardCharacterResponse> ProtectCardCharacter(IEnumerable<int> cardIds, bool protectFlg)
        {
            // The base returns null instead of a task; derived classes return the server task.
            return null;
        }

        public virtual void SetUnitCardCharacter(int villageId, int unitId, int?[] cardIds, Action onSuccess)
        {
        }
        
        public virtual int GetTrainTroopCountMax()
        {
            return 0;
        }

        public virtual int GetNowTroops(int cardId, bool isForceCalc)
        {
            // The base returns 0, and both GetNowTroops(int) and UpdateTroopBonus(CardMasterPair)
            // depend on an override for real troop counts.
            return 0;
        }

        public virtual void UpdateTroopBonus(CardMasterPair pair, int troopCount)
        {
        }

        public virtual string GetUnitLockText(int tabNo)
        {
            return string.Empty;
        }

        public virtual CardDetailType GetSoriteType()
        {
            return CardDetailType.None;
        }

        public virtual void ResetEditingUnitId()
        {
        }

        /// <summary>
        /// 指定内容に従って対応した派遣要求を行います
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="moveType"></param>
        /// <param name="targetX"></param>
        /// <param name="targetY"></param>
        /// <param name="callback"></param>
        public virtual void DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<QueueBattle> callback)
        {
        }
        
        /// <summary>
        /// 指定したキュー指定を派遣前に戻します
        /// </summary>
        /// <param name="queueId"></param>
        public virtual void CancelQueueBattle(int queueId)
        {
        }

        /// <summary>
        /// 指定したキューIDの派遣を緊急帰還させます
        /// </summary>
        /// <param name="queueId"></param>
        public virtual void ReturnTroopsNow(int queueId)
        {
        }

        public virtual void ReturnReinforce(int unitId)
        {
        }
        
        /// <summary>
        /// 派遣の成功時に指定した配置ユニットを休息状態にする
        /// </summary>
        /// <param name="q"></param>
        /// <param name="unitId"></param>
        protected void OnDispatchUnitComplete(QueueBattle q, int unitId, Action<QueueBattle> callback)
        {
            // 編成にいるユニットのHPを更新する
            Unit unit = Units.GetById(unitId);
            // Writes back the HP and morale of each card before the callback. Once the unit leaves
            // Stay, GetNowHp and GetNowMorale return stored values without recovery, so touching
            // the cards here keeps the recovery gained up to dispatch.
            foreach (int? cardId in unit.CardIds) {
                if (cardId == null) {
                    continue;
                }
                this.TouchNowHpAndMorale(cardId.Value);
            }

            // The callback may be null, in which case only the cards are updated.
            if (callback != null) {
                callback(q);
            }

        }
        
        /// <summary>
        /// 指定したマーチとチャレンジの派遣取消
        /// </summary>
        /// <param name="t"></param>
        /// <param name="q"></param>
        /// <param name="queueId"></param>
        /// <param name="nextMoveType"></param>
        protected void OnCancelQueueBattleComplete(Task t, QueueBattle q, int queueId, UnitSet.MoveType nextMoveType)
        {
            if (t.Error == null) {
                // On success, the old entry is removed, the returned queue takes its place, and
                // the unit takes nextMoveType.
                this.BattleQueue.Remove(queueId);
                this.BattleQueue.Add(q);
                this.Units.SetUnitMoveType(q.UnitId, nextMoveType);
            }else{
                // On failure, the original queue entry is looked up only to return its unit to
                // Stay; the queue itself is left unchanged.
                QueueBattle orgQ = this.BattleQueue.GetById(queueId);
                this.Units.SetUnitMoveType(orgQ.UnitId, UnitSet.MoveType.Stay);
            }
        }

        /// <summary>
        /// 帰還要請成功時の処理
        /// </summary>
        /// <param name="t"></param>
        /// <param name="queueId"></param>
        /// <param name="unit"></param>
        /// <param name="up"></param>
        protected void OnReturnTroopsNowComplete(Task t, int queueId, Unit unit, UserPoint up)
        {
            // Nothing changes when the task failed.
            if (t.Error == null) {
                if( unit != null )
                {
                    this.Units.Replace(unit);
                }
                
                // Local state is updated first. The popup appears only after Synchronize
                // completes, and the indicator is held for the whole wait.
                GameModel.Current.User.UserPoint = up;
                this.BattleQueue.Remove(queueId);
                this.Game.IndicatorController.BeginIndicator();
                this.Game.Synchronize().OnComplete(_ => {
                    this.Game.IndicatorController.EndIndicator();
                    ReturnTroopsSuccessPopup();
                });
            }
        }
        
        /// <summary>
        /// 派遣帰還成功ポップ
        /// </summary>
        private void ReturnTroopsSuccessPopup()
        {
            // Shows a single-button dialog whose button only closes it; the texts come from
            // TermDefinition.
            GameModel.Current.ShowDialog(
                TermDefinition.Instance.ReturnTroopsNowSuccess,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Close,
                    _ => {GameModel.Current.CloseDialog();},
                    null
                ),
                null
            );

        }

        #region Union 関連
        /// <summary>
        /// 進化、合成
        /// </summary>
        /// <param name="baseId"></param>
        /// <param name="materialIds"></param>
        /// <param name="isCharge"></param>
        /// <returns></returns>
        public virtual Task<UnionLevelUpResponse> UnionLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge)
        {
            // In the base, the union methods return null or do nothing; derived classes supply the
            // server calls.
            return null;
        }

        /// <summary>
        /// スキル限界突破
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="baseId"></param>
        /// <param name="materialId"></param>
        /// <returns></returns>
        public virtual Task<UnionSkillLimitBreakResponse> UnionLimitBreakSkill(int skillId, int baseId, int materialId)
        {
            return null;
        }

        /// <summary>
        /// 進化、合成時の算出価格取得
        /// </summary>
        /// <param name="baseId"></param>
        /// <param name="materialIds"></param>
        /// <param name="isCharge"></param>
        /// <returns></returns>
        public virtual Task<UnionLevelUpResponse> UnionCalcLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge)
        {
            return null;
        }
        
        public virtual void UnionAddSkill(int baseId, int materialId, int skillId, bool isCharge, Action<UnionAddSkillResponse> successFunc)
        {
        }
        #endregion
    }
}
