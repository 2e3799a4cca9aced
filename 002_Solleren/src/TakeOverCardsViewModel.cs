/*
 * Plain holder for the loaded sub-world characters and their world id.
 */
using System.Collections.Generic;
using Solleren.TSS.RPC;

public class TakeOverCardsViewModel {
	public List<CardCharacter> SubWorldCardCharacter;
	public int worldId;
}
