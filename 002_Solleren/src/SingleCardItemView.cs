/*
 * Wraps a single lineup card and initializes it with the card-info callback and existence flag.
 */
using System;
using UnityEngine;
using Solleren.TSS.RPC;

public class SingleCardItemView : MonoBehaviour {
    [SerializeField]
    private LineupCard card;

    public LineupCard LineupCard { get { return card; } }

    public void Initialize(Action<int> openCardInfo, bool isExist){
        this.card.Initialize(openCardInfo, isExist);
    }
}
