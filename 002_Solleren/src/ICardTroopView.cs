/*
 * A card-troop view contract: it takes card detail and a nullable-int editing list, and raises a
 * troop-count update event.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;

public interface ICardTroopView
{
    event Action OnTroopCountUpdated;
    void SetDetail(CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus);
    void SetEditingCardList(List<int?> editCardList);
}
