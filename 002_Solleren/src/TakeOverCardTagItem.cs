/*
 * Exposes the serialized text label of a list header row summarizing one world's take-over cards.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;

public class TakeOverCardTagItem : MonoBehaviour {
	[SerializeField]
	private SpriteText takeOverCardsOfWorld;

	public SpriteText TakeOverCardsOfWorld { get { return takeOverCardsOfWorld; } }
}
