using System;
using UnityEngine;

/// <summary>
/// Pickupカードリストのアイテムビュー
/// </summary>
public class PickupCardListItemView : MonoBehaviour
{
    /// <summary>
    /// カード詳細
    /// </summary>
    [SerializeField]
    BoxLotLineupCard card;

    /// <summary>
    /// カード
    /// </summary>
    public BoxLotLineupCard LineupCard
    {
        // The single card shown in a pickup row.
        get
        {
            return card;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(Action<int> openCardInfo)
    {
        // The tap callback is passed straight on to the card.
        card.Initialize(openCardInfo);
    }
}
