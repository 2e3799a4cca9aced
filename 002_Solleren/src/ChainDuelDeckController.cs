/*
 * Edits the set of chain-duel decks on top of DuelDeckControllerBase, swapping in the chain-duel
 * card model and hooking deck-index and current-unit changes. The decks being edited live in the
 * ChainDuel model. UpdateChainDuelUnits mirrors them into CardModel.Units as three-slot units, and
 * UpdateCardListDeckSetStatus unlocks every deck's cards and then locks only the current deck's
 * cards in the card list. CheckEntry rejects over-cost or empty decks. RegisterDuel and
 * DissolveDuel ask for confirmation, call the duel model and go back to the previous scene on
 * success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;

public class ChainDuelDeckController : DuelDeckControllerBase
{
    [SerializeField]
    public　ChainDuelDeckView chainDuelDeckView;

    /// <summary>
    /// Read through on every access, so each use sees whatever ChainDuel the duel model currently
    /// holds rather than a cached copy.
    /// </summary>
    private ChainDuel chainDuel
    {
        get { return GameModel.Current.Duel.ChainDuel; }
    }

    protected override void SetModels()
    {
        CardModel = GameModel.Current.ChainDuelCard;
        MapModel = GameModel.Current.WorldMap;
        // deckUnitView.CheckAndSave is handed to the card detail status as its callback.
        CardDetailViewStatus = new CardDetailViewStatus(CardDetailType.Duel, deckUnitView.CheckAndSave);
    }

    /// <summary>
    /// CARD一覧の取得に成功した場合に、カード一覧の描画などの対応を行う
    /// </summary>
    protected override void Initialize()
    {
        // Assigned ahead of base.Initialize() so the value is already in place when the base setup
        // runs.
        DeckType = DeckView.DeckType.CHAIN_DUEL;
        base.Initialize();

        // 連想連戦はここだけオーバーライド
        // 編集している連想連戦デッキインデックスが切り替わったらよびだし
        deckUnitView.OnCurrentUnitChange = OnCurrentUnitChange;

        // Modelで編集デッキインデックスが切り替わったらよびだし
        GameModel.Current.Duel.ChainDuel.OnChangeEditingDeckIndex = OnChangedEditingDeckIndex;
        // Pairs the callback assignment above with a cleanup that sets the model's
        // OnChangeEditingDeckIndex back to null.
        this.AddDisposable(GameModel.Current.Duel.ChainDuel, x => x.OnChangeEditingDeckIndex = null);

        // 更新のために再アサイン
        GameModel.Current.Duel.ChainDuel.ClearEditingDecks();

        var duelModel = GameModel.Current.Duel;

        // UpdateCardListDeckSetStatus and CheckEntry are passed to the view as callbacks, so the
        // view can trigger a card-list refresh and an entry check.
        chainDuelDeckView.Initialize(duelModel, CardModel, UpdateCardListDeckSetStatus, CheckEntry);

        // Initial sync of units and card locks is done before the fade-in, so the first visible
        // frame already reflects the editing decks.
        UpdateCardListDeckSetStatus();
        GameModel.Current.SceneChanger.FadeIn();
    }

    /// <summary>
    /// Modelからイベントされるとき
    /// </summary>
    /// <param name="index"></param>
    private void OnChangedEditingDeckIndex(int index)
    {
        // 編集デッキ数チェック
        if (index < GameModel.Current.Duel.ChainDuel.GetEditingDecks().Count)
        {
            // Indexes from 0 to Count-1 are used as they are; with 3 editing decks an index of 3
            // falls to the else branch and editing resets to deck 0.
            CardModel.EditingUnitId = index;
        }
        else
        {
            // 削除などで不正な値になってしまったときのとりあえずの対応
            CardModel.EditingUnitId = 0;
        }
    }

    public override int?[] GetDeckCards()
    {
        // Returns the current editing deck's card ids as a nullable array, keeping its slot order
        // and any null entries.
        return chainDuel.GetCurrentEditingDeck().CardId.ToArray();
    }

    /// <summary>
    /// ソートボタン押下時の処理
    /// </summary>
    protected override void OnSortButtonPressed()
    {
        deckView.CreateSortDialog(null);
    }

    /// <summary>
    /// ChainDuelのコストチェック
    /// ChainDuelは配下コストは1固定で計算不要
    /// </summary>
    /// <param name="ids"></param>
    /// <returns></returns>
    private bool DuelCostCheck(IEnumerable<int?> ids)
    {
        // Uses the card model's total cost for the given ids; a total exactly equal to MaxCost
        // still passes.
        return CardModel.GetTotalCost(ids) <= GameModel.Current.Duel.MaxCost;
    }

    /// <summary>
    /// 編集デッキのどれかがコストを超えているかチェックする
    /// </summary>
    private bool IsEditingDeckCostOver()
    {
        // True as soon as one editing deck fails the cost check; with no editing decks, Any
        // returns false.
        return chainDuel.GetEditingDecks().Any(d => !DuelCostCheck(d.CardId));
    }

    /// <summary>
    /// 議事堂が配置できるかを判定する
    /// </summary>
    /// <param name="errorMessage">配置できない場合のエラーメッセージ</param>
    /// <returns></returns>
    protected override bool CheckEntry(out string errorMessage)
    {
        // Called first so that both checks below run against the editing deck after the view has
        // updated it.
        deckUnitView.UpdateChainDuelEditingDeck();

        // Cost is checked before emptiness, so a deck set with both problems reports only the cost
        // message.
        if (IsEditingDeckCostOver())
        {
            errorMessage = TermDefinition.Instance.DuelCardCostOverMessage;
            return false;
        }

        // 空のデッキがないかチェックする
        if (chainDuel.HasEmptyEditingDeck())
        {
            errorMessage = TermDefinition.Instance.CantHaveEmptyChainDuelDeck;
            return false;
        }

        // On success errorMessage is null.
        errorMessage = null;
        return true;
    }

    /// <summary>
    /// 表示するデッキが切り替わったときの処理
    /// </summary>
    private void OnCurrentUnitChange()
    {
        deckUnitView.UpdateChainDuelEditingDeck();

        // When any deck is over cost, only the dialog is shown and the card list refresh and deck
        // switch below are skipped.
        if (IsEditingDeckCostOver())
        {
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.DuelCardCostOverMessage);
            return;
        }

        // カード一覧への描画と選択済みセットを行う
        UpdateCardListDeckSetStatus();
        deckUnitView.ChangeCurrentEditingDeck();
    }

    /// <summary>
    /// ChainDuelDeck特有の units を更新
    /// </summary>
    private void UpdateChainDuelUnits()
    {
        // Units are rebuilt from scratch on every call: cleared, then one Unit per editing deck,
        // using the deck's position as the first argument.
        CardModel.Units.Clear();
        var units = new List<Unit>();
        chainDuel.GetEditingDecks().ForEach((deck, i) =>
        {
            // Only the first three card slots are carried over; a deck with one card yields (id,
            // null, null), and cards past the third are not copied.
            int? cardId1 = 0 < deck.CardId.Count ? deck.CardId[0] : null;
            int? cardId2 = 1 < deck.CardId.Count ? deck.CardId[1] : null;
            int? cardId3 = 2 < deck.CardId.Count ? deck.CardId[2] : null;

            units.Add(new Unit(i, -1, cardId1, cardId2, cardId3, 0));
        });
        CardModel.Units.Init(units);
    }

    public void UpdateCardListDeckSetStatus()
    {
        // The view's edits are applied to the editing decks first, then the units are rebuilt from
        // them, so the locks below use the latest deck contents.
        deckUnitView.UpdateChainDuelEditingDeck();
        UpdateChainDuelUnits();

        var decks = chainDuel.GetEditingDecks();
        // Every card in every editing deck is unlocked first. A card that is also in the current
        // deck is locked again by the next loop, so the current deck's cards always end up locked.
        foreach (var deck in decks)
        {
            foreach (var card in deck.GetDeckCards(CardModel.Cards))
            {
                // 選択済みを外す
                deckView.CardList.LockCard(card.CardId, false);
            }
        }

        // 編集中の箇所は強制的に選択済みにする
        var currentDeck = chainDuel.GetCurrentEditingDeck();
        // Only the deck being edited is locked, which marks its cards as selected in the list.
        foreach (var card in currentDeck.GetDeckCards(CardModel.Cards))
        {
            deckView.CardList.LockCard(card.CardId, true);
        }

        // ソート
        deckView.UpdateCardList();
    }

    protected override bool IsDeckChanged()
    {
        // Defers to the model's comparison of the editing decks.
        return chainDuel.IsEditingDecksChanged();
    }

    /// <summary>
    /// 決定ボタン押下時の処理
    /// </summary>
    protected override void RegisterDuel()
    {
        var decks = chainDuel.GetEditingDecks();

        // The change message is used only when an entry already exists and the decks were edited;
        // a first registration uses DuelEntryDialogMessage.
        var message = chainDuel.IsEntry() && chainDuel.IsEditingDecksChanged()
            ? TermDefinition.Instance.DuelEntryChangeCardDialogMessage
            : TermDefinition.Instance.DuelEntryDialogMessage;
        // Warnings are appended to the chosen message, first for an incomplete deck and then for
        // the collaboration bonus when it is enabled.
        if (chainDuel.HasIncompleteDeck()) {
            message += "\n\n[#FF3C3C]" + TermDefinition.Instance.HasIncompleteChainDuelDeck;
        }

        if (chainDuel.IsCollaboBonusEnabled) {
            message += "\n\n" + chainDuel.GetCollaboBonusMessage(decks);
        }

        GameModel.Current.ShowConfirmDialog(message,
            () =>
            {
                // Sends the decks list captured when the button was pressed, not a fresh read at
                // confirmation time.
                GameModel.Current.Duel.RegisterChainDuel(decks)
                .OnComplete(r =>
                {
                    if (r.Error == null)
                    {
                        // Checked before ApplyEditingDecks, so the cached card list is invalidated
                        // only when the decks actually differed.
                        if (chainDuel.IsEditingDecksChanged())
                        {
                            CardModel.Cards.Invalidate();
                        }
                        chainDuel.ApplyEditingDecks();
                        // A server message, when present, is shown first and the screen goes back
                        // only after it is dismissed.
                        if (r.Result.Message != null)
                        {
                            GameModel.Current.ShowOkDialog(
                                r.Result.Message, () => GameModel.Current.SceneChanger.Back());
                        }
                        else
                        {
                            GameModel.Current.SceneChanger.Back();
                        }
                    }
                }
            );
        }, TermDefinition.Instance.Back);
    }

    /// <summary>
    /// 辞退ボタン押下時の処理
    /// </summary>
    protected override void DissolveDuel()
    {
        GameModel.Current.ShowConfirmDialog(
            TermDefinition.Instance.DuelCancelDialogMessage,
            () =>
            {
                // On an error nothing in the callback runs, so the screen stays open.
                GameModel.Current.Duel.DissolveChainDuel()
                .OnComplete(r =>
                    {
                        if (r.Error == null)
                        {
                            GameModel.Current.ShowOkDialog(
                                TermDefinition.Instance.DuelCancelDialogCompleteMessage,
                                () => GameModel.Current.SceneChanger.Back());
                        }
                    }
                );
            }, TermDefinition.Instance.Back);
    }
}
