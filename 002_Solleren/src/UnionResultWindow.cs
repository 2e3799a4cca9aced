/*
 * Fills and shows the union result dialog: the resulting card's detail column, a container listing
 * the consumed materials, an optional limit-break column, the combat power change and either a
 * skill-change message or a tip. Each ShowDialog destroys the objects spawned by the previous call
 * before creating new ones. The close buttons dismiss the panel; the detail button dismisses it
 * and opens the status detail window with the stored before and after cards.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.Common;
using Solleren.TSS.Models;

public class UnionResultWindow : MonoBehaviour
{
	#region SerializeField

	[SerializeField] private CommonPanelBackground background;
	
	[SerializeField] private UIButton closeButton;
	
	[SerializeField] private UIButton detailButton;
	
	[SerializeField] private SpriteText unionResultMessage;
	
	[SerializeField] private SpriteText resultParamHeader;
	
	[SerializeField] private SpriteText gainedCombatPower;
	
	[SerializeField] private SpriteText tipsHeader;
	
	[SerializeField] private SpriteText tipsDetail;
	
	[SerializeField] private GameObject materialCardDetailPrefab;
	
	[SerializeField] private UIPanelManager panelManager;
	
	[SerializeField] private GameObject cardsColumnContainerPrefab;
	
	[SerializeField] private StatusDetailWindow statusDetailWindow;

	#endregion
	
	#region Fields

	/// <summary>
	/// Instance of materialCardDetailPrefab for the resulting card; like materialCardsContainer and
	/// limitBreakCardDisplay, it is replaced on each ShowDialog.
	/// </summary>
	private GameObject baseCardObject;
	
	/// <summary>
	/// Kept for OnDetail, which passes both to the status detail window.
	/// </summary>
	private CardCharacter beforeCard;
	private CardCharacter afterCard;
	
	private GameObject materialCardsContainer;

	private GameObject limitBreakCardDisplay;
	
	#endregion
	
	#region Unity

	private void Start()
	{
		background.CloseButton.SetInputDelegate(OnClose);
		background.Title = TermDefinition.Instance.UnionResult;
		closeButton.SetInputDelegate(OnClose);
		detailButton.SetInputDelegate(OnDetail);
		
		closeButton.Text = TermDefinition.Instance.Close;
		detailButton.Text = TermDefinition.Instance.Detail;
	}
	
	#endregion
	
	#region Instance

	private void DestroyCardPrefab()
	{
		if (baseCardObject != null)
			Destroy(baseCardObject);

		if (materialCardsContainer != null)
			Destroy(materialCardsContainer);

		DestroyCardLimitBreakPrefab();
	}
	
	private void CreateCardPrefab()
	{
		DestroyCardPrefab();
		
		var _obj_plist = Instantiate (materialCardDetailPrefab) as GameObject;
		
		_obj_plist.transform.parent = gameObject.transform;
		// Left slot; the limit-break column uses the same prefab at x 73 on the right.
		_obj_plist.transform.localPosition = new Vector3(-73,85,-0.3f);
		
		baseCardObject = _obj_plist;
	}

	private void DestroyCardLimitBreakPrefab()
	{
		if (limitBreakCardDisplay != null) {
			Destroy(limitBreakCardDisplay);
		}
	}
	
	private void CreateCardLimitBreakPrefab()
	{
		DestroyCardLimitBreakPrefab();
		
		limitBreakCardDisplay = Instantiate (materialCardDetailPrefab) as GameObject;
		
		limitBreakCardDisplay.transform.parent = gameObject.transform;
		limitBreakCardDisplay.transform.localPosition = new Vector3(73f,85f,-0.1f);
	}
	
	public void ShowDialog(CardCharacter beforeCard, string tipMsg, List<CardCharacterMaster> materialCard, CardCharacter card, string unionResultMessage)
	{
		this.unionResultMessage.Text = unionResultMessage;
		UIBistateInteractivePanel backgroundPanel = GetComponent<UIBistateInteractivePanel>();
		Utility.SetActiveRecursively(backgroundPanel.gameObject, true);
		
		this.beforeCard = beforeCard;
		this.afterCard = card;
		
		// 計算用
		CardCharacterMaster beforMaster = beforeCard.GetCardMaster();
		CardCharacterMaster afterMaster = afterCard.GetCardMaster();
		
		// Must run before the container is instantiated below: it destroys the previous
		// materialCardsContainer and would destroy the new one if called later. It also creates
		// the baseCardObject read further down.
		CreateCardPrefab();
		
		materialCardsContainer = Instantiate(cardsColumnContainerPrefab) as GameObject;
		materialCardsContainer.GetComponent<CardColumnContainer>().SetData(materialCard, TermDefinition.Instance.DeletedMaterialCardsAfterUnion);
		
		materialCardsContainer.transform.parent = gameObject.transform;
		materialCardsContainer.transform.localPosition = new Vector3(0f,0f,-0.1f);
		
		string combatPowerName = beforeCard.CombatPowerName;
		double combatPower = beforeCard.BaseCombatPower;
		double combatPowerTotal = afterCard.BaseCombatPower;
		
		// A changed card number counts as a skill change; the first skill of each card is then
		// looked up, so both cards need at least one skill.
		bool isChangedSkill = beforeCard.CardNumber != afterCard.CardNumber;
		string resultParamHead = isChangedSkill ? TermDefinition.Instance.CommonUnionResultArousalized : TermDefinition.Instance.CommonUnionResultParameterUP;
		
		if (isChangedSkill)
		{
			var hogeSkillName  = GameModel.Current.Master.GetSkillMaster(beforeCard.Skill[0].SkillId).SkillName;
		    var hugaSkillName = GameModel.Current.Master.GetSkillMaster(afterCard.Skill[0].SkillId).SkillName;
			
			tipsHeader.Text = TermDefinition.Instance.UnionSkillChangedMessage;
			tipsDetail.Text = string.Format(TermDefinition.Instance.UnionChangedSkill, hogeSkillName, hugaSkillName);
		}
		else
		{
			tipsHeader.Text = TermDefinition.Instance.UnionTips;
			tipsDetail.Text = tipMsg;
		}
		
		resultParamHeader.Text = string.Format(resultParamHead, beforMaster.CharacterName);
		
		string resultdParam = (combatPowerTotal - combatPower).ToString();
		// Example: combat power 1200 before and 1500 after gives the name, 1200, the arrow term,
		// then the color tag and 1500(+300).
		gainedCombatPower.Text = combatPowerName + " " + combatPower + TermDefinition.Instance.RightArrow + "[#FF3C3C]" +  combatPowerTotal + "(+" + resultdParam + ")";
		
		CardColumnDetail detail = baseCardObject.GetComponent<CardColumnDetail>();
		detail.SetData(afterMaster.CharacterName, afterMaster.RarityDisplay, afterMaster.IsHighRarity);
		
		// The limit-break column is spawned only for limit-break-enabled results, and it is filled
		// only when the union model returns non-empty level text.
		if (afterMaster.LimitBreakEnabled)
		{
			CreateCardLimitBreakPrefab();
			string limitTargetLevel = GameModel.Current.Union.GetLimitBreakLevelText((new CardMasterPair(afterCard, afterMaster)));
			if (!string.IsNullOrEmpty(limitTargetLevel))
			{
				limitBreakCardDisplay.GetComponent<CardColumnDetail>().SetData(TermDefinition.Instance.UnionInPossessionLimitBreakCount, limitTargetLevel, true);
			}
		}
	}
	#endregion
	#region Events

	private void OnClose(ref POINTER_INFO ptr)
	{
		// Only tap events act; other pointer events are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			panelManager.Dismiss();
		}
	}
	
	private void OnDetail(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Dismisses the result before opening the detail window with the cards stored by
			// ShowDialog.
			panelManager.Dismiss();
			statusDetailWindow.OpenWindow(beforeCard, afterCard, true);
		}
	}
	
	#endregion
}
