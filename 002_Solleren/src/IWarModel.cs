/*
 * War card contract: queries return their results through callbacks, while entering and clearing
 * card IDs return nothing.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public interface IWarModel
{
    WarCardModel Card { get; }
    RankingEntry MyRank { get; }

    void GetCardsToBuildDeck(Action<WarCardModel> callback);
    void EntryWarCards(List<int> cardIds);
    void GetWarCardIds(Action<List<int>> callback);
    void ClearWarCardIdList();
}
