/*
 * Shows the encountered monster's name: Begin blanks the label, and SetData fills it from the NPC
 * card master for a card number.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class EnemyDataView : MonoBehaviour
{	
	[SerializeField] private SpriteText cardName;

	public void Begin()
	{
		if (cardName != null) {
			cardName.Text = string.Empty;
		}
	}

	public void SetData(int cardNumber)
	{
		var master = GameModel.Current.Master;
		NPCCardCharacterMaster npcCardMaster = master.GetNPCCardMaster(cardNumber);

		// An unknown card number leaves the text as it was.
		if (npcCardMaster != null) {
			cardName.Text = TermDefinition.Instance.EncounterMonster + " : " + npcCardMaster.CharacterName;
		}
	}
}
