using System;
using UnityEngine;

/// <summary>
/// 通常カードリストのItemView
/// </summary>
public class NormalCardListItemView : MonoBehaviour
{
    /// <summary>
    /// カード1
    /// </summary>
    [SerializeField]
    BoxLotLineupCard topCard;

    /// <summary>
    /// カード2
    /// </summary>
    [SerializeField]
    BoxLotLineupCard bottomCard;

    /// <summary>
    /// 上段
    /// </summary>
    public BoxLotLineupCard LineupCardTop
    {
        // Upper card of the two-card row; the same instance is returned on every read.
        get
        {
            return topCard;
        }
    }

    /// <summary>
    /// 下段
    /// </summary>
    public BoxLotLineupCard LineupCardBottom
    {
        get
        {
            return bottomCard;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(Action<int> openCardInfo)
    {
        // Both cards share one callback, so tapping either opens card info through the same
        // handler.
        topCard.Initialize(openCardInfo);
        bottomCard.Initialize(openCardInfo);
    }
}
