/*
 * Holds the chain duel state and manages deck editing on a separate working copy. GetEditingDecks
 * lazily clones Decks into editingDecks; edits such as SetEditingDeckCards and IsRunFormation act
 * on that copy, ApplyEditingDecks commits it into Decks, and ClearEditingDecks discards it.
 * EditingDeckIndex selects the current working deck, clamps values that are too large to 0, and
 * reports every assignment through OnChangeEditingDeckIndex. MoveToNextEditingDeck,
 * HasIncompleteDeck and IsEditingDecksChanged read editingDecks directly, so the copy must exist
 * before they are called. Collabo checks combine CollaboBonusUnitFlags with the game model's
 * collabo rules.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// チェインデュエル
    /// </summary>
    public class ChainDuel : IJsonLoadable<ChainDuel>
    {
        /// <summary>
        /// Working copy of Decks; null means no edit session is open. GetEditingDecks creates it,
        /// ApplyEditingDecks moves it into Decks, and ClearEditingDecks drops it. ToString does not
        /// write it.
        /// </summary>
        List<DuelDeck> editingDecks;

        /// <summary>編集中のデッキが変更された際のコールバック</summary>
        public Action< int > OnChangeEditingDeckIndex;
        /// <summary>編集中のデッキのインデックス</summary>
        private int _editingDeckIndex;

        /// <summary>
        /// Leaves every property at its default; Decks stays null, so CloneDecks, ClearDecks and
        /// IsEntry fail or refuse until it is set.
        /// </summary>
        public ChainDuel()
        {
        }

        public ChainDuel(string bannerImageName, string nextDuelTime, string nextMatchTime, int recordWin, int recordLose, int remainMatchCount, int rating, int rank, List<DuelDeck> decks, ChainDuelOpponent nextOpponent, bool cardWasLost, List<string> orderNames, List<ChainDuelReport> chainDuelReport, List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList, List<bool?> collaboBonusUnitFlags)
        {
            BannerImageName = bannerImageName;
            NextDuelTime = nextDuelTime;
            NextMatchTime = nextMatchTime;
            RecordWin = recordWin;
            RecordLose = recordLose;
            RemainMatchCount = remainMatchCount;
            Rating = rating;
            Rank = rank;
            Decks = decks;
            NextOpponent = nextOpponent;
            CardWasLost = cardWasLost;
            OrderNames = orderNames;
            this.ChainDuelReport = chainDuelReport;
            CardRarityCollaboPointBonusList = cardRarityCollaboPointBonusList;
            CollaboBonusUnitFlags = collaboBonusUnitFlags;
        }

        /// <summary>編集中のデッキのインデックス</summary>
        public int EditingDeckIndex{
            get{
                return _editingDeckIndex;
            }
            private set{
                // Any value at or past the working deck count, and any value while no working copy
                // exists, is stored as 0; negative values pass through unchanged. For example,
                // with 3 decks, 3 is stored as 0.
                _editingDeckIndex = (editingDecks!=null && value < editingDecks.Count)?value: 0;
                // The callback runs on every assignment, even when the stored index does not
                // change.
                if( OnChangeEditingDeckIndex != null ){
                    OnChangeEditingDeckIndex( _editingDeckIndex );
                }
            }
        }


        /// <summary>
        /// チェインデュエルが終了しているか
        /// </summary>
        public bool IsChainDuelFinished()
        {
            // A null or empty NextDuelTime is read as finished; any other text means the duel is
            // still running.
            return string.IsNullOrEmpty(NextDuelTime);
        }

        /// <summary>
        /// 編集中のデッキを削除する
        /// </summary>
        public void ClearEditingDecks()
        {
            editingDecks = null;
            // Resetting through the property also fires OnChangeEditingDeckIndex with 0.
            EditingDeckIndex = 0;
        }

        /// <summary>編集中のデッキを取得する</summary>
        public List<DuelDeck> GetEditingDecks(){
            if( editingDecks == null ){
                // Each deck is cloned, so edits to the working copy leave Decks untouched until
                // ApplyEditingDecks is called.
                editingDecks = CloneDecks();
            }

            return editingDecks;
        }


        /// <summary>編集結果を反映する</summary>
        public void ApplyEditingDecks(){
            if( editingDecks != null ){
                // Decks takes the working list itself, not a copy. The next GetEditingDecks call
                // clones again, so later edits do not reach Decks directly.
                Decks = editingDecks;
            }
            // Clearing the copy ends the edit session even when there was nothing to apply;
            // EditingDeckIndex is not reset here.
            editingDecks = null;
        }

        /// <summary>編集結果に変更があるか判定する</summary>
        /// <returns>編集結果に変更があった値</returns>
        public bool IsEditingDecksChanged(){
            // Compares deck by deck, in order, using DuelDeck equality. An active working copy is
            // required, because SequenceEqual throws ArgumentNullException when editingDecks is
            // null.
            return !( Decks.SequenceEqual( editingDecks ));
        }

        /// <summary>編集中のデッキを取得する</summary>
        public DuelDeck GetCurrentEditingDeck(){
            // Creates the working copy if needed before indexing it with the current edit index.
            return GetEditingDecks()[ EditingDeckIndex ];
        }

        /// <summary>編集中のデッキを次のデッキへ移す</summary>
        public void MoveToNextEditingDeck(){
            // Requires a working copy: with editingDecks null, the setter stores 0 and the next
            // line throws NullReferenceException. The setter already wraps the index, so with 3
            // decks, index 2 moves to 0.
            EditingDeckIndex++;
            if( editingDecks.Count <= EditingDeckIndex ){
                EditingDeckIndex = 0;
            }
        }

        /// <summary> 所持ユニットの中から選んだユニットを、編集中のデッキへ反映させる </summary>
        public void SetEditingDeckCards( List< int? > cardIds ){
            // 編集中のデッキに存在したカードを編集中のデッキから取り除く、null はスキップ
            cardIds.Where( cardId => cardId != null ).Select( cardId => cardId.Value ).ForEach( RemoveCardFromEditingDecks );

            // 編集中のデッキを取得して情報を反映させる
            DuelDeck deck = GetCurrentEditingDeck();
            // Removing first matters: clearing after the assignment would also null the new cards
            // in this deck. The list is stored as given, so later changes to cardIds show up in
            // the deck.
            deck.CardId = cardIds;
        }

        /// <summary> 編集中のデッキからカードに存在したカードを除去する </summary>
        private void RemoveCardFromEditingDecks( int cardId ){
            // Works on the working copy, creating it if needed; Decks is never touched.
            List< DuelDeck > tmpDecks = GetEditingDecks();
            tmpDecks.ForEach( ( DuelDeck deck ) => {
                for( int i = 0; i < deck.CardId.Count; i++ ){
                    int? editCard = deck.CardId[ i ];
                    if( editCard == cardId && editCard != null ){
                        // The slot is set to null rather than removed, so every deck keeps its
                        // slot count and card positions. One card id clears every matching slot in
                        // every deck.
                        deck.CardId[ i ] = null;
                    }
                }
            });
        }

        /// <summary>今表示している情報と同じデッキリストを作る（比較用、読み取り専用として使うこと）</summary>
        /// <returns>デッキリスト</returns>
        public List<DuelDeck> CloneDecks(){
            // Each deck is copied through DuelDeck.Clone; the call throws if Decks is null.
            return Decks.Select( d => d.Clone() ).ToList();
        }

        /// <summary>
        /// 全てのデッキを空にする
        /// </summary>
        public void ClearDecks(){
            // Empties the committed Decks directly. An existing working copy was cloned earlier
            // and is not affected.
            Decks.ForEach( d => d.Clear() );
        }

        /// <summary>
        /// 全てのデッキが攻略突入できる状態かどうかを判定
        /// </summary>
        /// <returns>true:できる</returns>
        public bool CanEntry( List<DuelDeck> decks ){
            // Returns false for a null or empty list and for any null or empty deck, so one empty
            // deck among several is enough to refuse.
            return decks != null && decks.Count != 0 && decks.All( d => (d != null && !d.IsEmpty()) );
        }

        /// <summary>
        /// 編集中のデッキが攻略突入できる状態かどうかを判定
        /// </summary>
        /// <returns>true:できない</returns>
        public bool HasEmptyEditingDeck(){
            // Reads editingDecks without creating it, so this returns true when no working copy
            // exists.
            return !CanEntry(editingDecks);
        }

        /// <summary>
        /// 編集中のデッキが編集できる状態かどうかを判定
        /// </summary>
        /// <returns>true:出来ない</returns>
        public bool HasIncompleteDeck(){
            // True when any slot of any working deck is null, so a deck can pass CanEntry and
            // still count as incomplete. Throws ArgumentNullException when no working copy exists.
            return editingDecks.Any( d => d.CardId.Any( c => c == null));
        }

        /// <summary>
        /// 現在のデッキが攻略突入できる状態かどうかを判定
        /// </summary>
        /// <returns>true:できる</returns>
        public bool IsEntry(){
            return CanEntry(Decks);
        }

        public int GetUnitTotalCombatPower( DuelDeck deck ){
            // Looks up each non-null card id in GameModel.Current.ChainDuelCard.Cards and adds up
            // GetCombatPower(true). Empty slots are filtered out beforehand.
            return Utility.Sum(GetDuelUnitCards(deck), x =>
                GameModel.Current.ChainDuelCard.Cards.GetById(x).GetCombatPower(true)
            );
        }

        /// <summary>
        /// 設定されているデッキ内のユニットのカードリストを取得。
        /// </summary>
        public List<int> GetDuelUnitCards( DuelDeck deck ){
            var cardList = new List< int >();
            // Skips empty slots and keeps the order, so [5, null, 9] gives [5, 9].
            foreach( int? cId in deck.CardId ){
                if( cId != null ){
                    cardList.Add( cId.Value );
                }
            }
            return cardList;
        }

        /// <summary> デッキの情報を取得する </summary>
        public DuelDeck GetDeck( int index ){
            // Returns null when Decks is null or the index is at or past the end; a negative index
            // still throws.
            return ( Decks != null && index < Decks.Count ) ? Decks[ index ] : null;
        }

        /// <summary>フォーメーションを編集中のデッキに反映させる</summary>
        public bool IsRunFormation
        {
            get
            {
                // Finds the first non-null working deck, creating the copy if needed; only that
                // deck decides the result.
                DuelDeck deck = GetEditingDecks().Find( ( DuelDeck d ) => {
                    if( d == null ){
                        return false;
                    }

                    return true;
                });
                // Any FormationId numerically at or above RUN counts as running; if no deck is
                // found, the result is false.
                return deck != null && (int)DuelModel.FormationType.RUN <= deck.FormationId;
            }
            set
            {
                // Setting true writes RUN and setting false writes DEFAULT to every non-null
                // working deck, which keeps them consistent with the getter's first-deck check.
                DuelModel.FormationType type = value ? DuelModel.FormationType.RUN : DuelModel.FormationType.DEFAULT;
                GetEditingDecks().ForEach( ( DuelDeck d ) => {
                    if( d != null ){
                        d.FormationId = (int)type;
                    }
                });
            }
        }

        /// <summary>
        /// 攻略中にコラボボーナスが有効かどうか
        /// </summary>
        public bool IsCollaboBonusEnabled {
            get {
                // All three conditions must hold: the game model accepts the bonus list, the flag
                // list exists, and at least one flag is true. Null flags count as false.
                return GameModel.Current.Collabo.IsCollaboBonusEnabled( CardRarityCollaboPointBonusList ) && CollaboBonusUnitFlags != null && CollaboBonusUnitFlags.Any( x=>x.HasValue && x.Value );
            }
        }

        /// <summary>
        /// コラボボーナス倍率を取得
        /// </summary>
        /// <param name="cardIds"></param>
        /// <returns></returns>
        private int GetCollaboBonusPercent( int?[] cardIds )
        {
            // Delegates to the game model's collabo rules, passing the deck's card ids (null slots
            // included) and this duel's rarity bonus list.
            return GameModel.Current.Collabo.GetCollboBonusPercent( cardIds, CardRarityCollaboPointBonusList );
        }


        /// <summary>
        /// コラボバトルのチェインデュエル出陣画面で状態が変化した際のメッセージ
        /// </summary>
        public string GetCollaboBonusMessage( List<DuelDeck> decks )
        {
            var message = string.Empty;
            var targets = new List<string>();
            var percent = 0;
            // Requires CollaboBonusUnitFlags to be non-null, and decks to have an entry at every
            // index whose flag is true.
            for( var index = 0 ; index < CollaboBonusUnitFlags.Count ; ++index )
            {
                if( !CollaboBonusUnitFlags[index].HasValue )
                {
                    continue;
                }

                if( !CollaboBonusUnitFlags[index].Value )
                {
                    continue;
                }

                // Deck numbers are shown 1-based. For example, flags [true, null, true] with deck
                // bonuses of 10 and 5 give the targets 1,3 and a percent of 15.
                targets.Add( (index+1).ToString() );
                percent += GetCollaboBonusPercent( decks[index].CardId.ToArray() );
            }

            // The first line is the announcement term with the deck numbers joined by commas,
            // prefixed by the bracketed tag as written.
            message += "[#24162A]" + string.Format( TermDefinition.Instance.CollaboChainDuelAnnouncementMessage, string.Join( ",", targets.ToArray() ) );
            // After a blank line comes the collabo point label followed by the formatted percent,
            // both trimmed so no stray spaces sit between them.
            message += "\n\n[#FF3C3C]" + TermDefinition.Instance.GetCollaboPointLabel.Trim() + string.Format( TermDefinition.Instance.PercentUp, percent ).Trim();
            return message;
        }

        public string BannerImageName { get; set; }

        public string NextDuelTime { get; set; }

        public string NextMatchTime { get; set; }

        public int RecordWin { get; set; }

        public int RecordLose { get; set; }

        public int RemainMatchCount { get; set; }

        public int Rating { get; set; }

        public int Rank { get; set; }

        /// <summary>
        /// Committed decks; the working copy is cloned from these.
        /// </summary>
        public List<DuelDeck> Decks { get; set; }

        public ChainDuelOpponent NextOpponent { get; set; }

        public bool CardWasLost { get; set; }

        public List<string> OrderNames { get; set; }

        public List<ChainDuelReport> ChainDuelReport { get; set; }

        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }

        /// <summary>
        /// One nullable flag per deck position, matched by index to the decks in
        /// GetCollaboBonusMessage.
        /// </summary>
        public List<bool?> CollaboBonusUnitFlags { get; set; }

        public override string ToString()
        {
            // Writes the stored properties under snake_case keys. The edit state, the index and
            // the callback are left out.
            string[] fields = new string[]
            {
                "\"banner_image_name\":" + JsonExtensions.ToJson(BannerImageName),
                "\"next_duel_time\":" + (NextDuelTime != null ? JsonExtensions.ToJson(NextDuelTime) : "null"),
                "\"next_match_time\":" + (NextMatchTime != null ? JsonExtensions.ToJson(NextMatchTime) : "null"),
                "\"record_win\":" + JsonExtensions.ToJson(RecordWin),
                "\"record_lose\":" + JsonExtensions.ToJson(RecordLose),
                "\"remain_match_count\":" + JsonExtensions.ToJson(RemainMatchCount),
                "\"rating\":" + JsonExtensions.ToJson(Rating),
                "\"rank\":" + JsonExtensions.ToJson(Rank),
                "\"decks\":[" + string.Join(",", Decks.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
                "\"next_opponent\":" + (NextOpponent != null ? JsonExtensions.ToJson(NextOpponent) : "null"),
                "\"card_was_lost\":" + JsonExtensions.ToJson(CardWasLost),
                "\"order_names\":[" + string.Join(",", OrderNames.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
                "\"chain_duel_report\":" + (this.ChainDuelReport != null ? "[" + string.Join(",", this.ChainDuelReport.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
                "\"card_rarity_collabo_point_bonus_list\":" + (CardRarityCollaboPointBonusList != null ? "[" + string.Join(",", CardRarityCollaboPointBonusList.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
                "\"collabo_bonus_unit_flags\":" + (CollaboBonusUnitFlags != null ? "[" + string.Join(",", CollaboBonusUnitFlags.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null")
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns whatever Parse builds from json; the values of this instance play no part.
        /// </summary>
        public ChainDuel LoadJson(LitJson.Solleren.JsonData json)
        {
            return Parse(json);
        }

        public static ChainDuel Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static ChainDuel Parse(LitJson.Solleren.JsonData jsonData)
        {
            // The typed null only selects the ChainDuel overload of JsonExtensions.Create.
            return JsonExtensions.Create(jsonData, (ChainDuel)null);
        }

        public static List<ChainDuel> ParseList(string json)
        {
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), (List<ChainDuel>)null);
        }
    }
}
