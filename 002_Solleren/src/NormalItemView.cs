/*
 * Holds one two-card row, a top and a bottom lineup card, and initializes both with the same
 * card-info callback and existence flag.
 */
using System;
using UnityEngine;
using Solleren.TSS.RPC;

public class NormalItemView : MonoBehaviour {
    [SerializeField]
    private LineupCard topCard;

    [SerializeField]
    private LineupCard bottomCard;

    public LineupCard LineupCardTop { get { return topCard; } }

    public LineupCard LineupCardBottom { get { return bottomCard; } }

    public void Initialize(Action<int> openCardInfo, bool isExist){
        this.topCard.Initialize(openCardInfo, isExist);
        this.bottomCard.Initialize(openCardInfo, isExist);
    }
}
