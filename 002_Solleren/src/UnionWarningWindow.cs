/*
 * Before a union runs, checks the material cards for up to four warning conditions and shows one
 * confirmation dialog for each condition that applies, in this order: limit break (only when
 * requested), high rarity, troops, skills. Each dialog receives a continuation; accepting
 * dismisses the dialog and calls the continuation, which shows the next dialog or, after the last,
 * runs the union callback. Declining only dismisses, so the chain stops and the union never
 * starts. With no warnings the union runs at once.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Common;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

public class UnionWarningWindow : MonoBehaviour
{
	[SerializeField] private CommonPanelBackground background;

	[SerializeField] private SpriteText headerMessage;
	
	[SerializeField] private SpriteText columnMessage;
	
	[SerializeField] private UIButton declineButton;
	
	[SerializeField] private UIButton acceptButton;
	
	[SerializeField] private SimpleSprite cautionIcon;
	
	[SerializeField] private UIPanelManager panelManager;
	
	[SerializeField] private GameObject cardServantColumnPrefab;
	
	/// <summary>
	/// Ten column objects from CreateCardPrefab, replaced each time a dialog opens.
	/// </summary>
	private List<GameObject> cardObjectList;
	private enum WarningType
	{
		HighRarity,
		Troop,
		Skill,
		LimitBreak,
	}
	
	/// <summary>
	/// Continuation run by the accept button, which is the next step of ShowDialog's chain.
	/// </summary>
	private Action StartUnion;
	
	private CardModelBase cardModel;
	
	void Start ()
	{
		declineButton.Text = TermDefinition.Instance.Decline;
		acceptButton.Text = TermDefinition.Instance.Accept;
		background.CloseButton.SetInputDelegate(OnCloseButton);
		declineButton.SetInputDelegate(OnCloseButton);
		acceptButton.SetInputDelegate(OnAcceptButton);
		cautionIcon.SetUVs(CommonIconUVs.Caution);
	}

	public void ShowDialog(CardModelBase cardModel, int baseCardId, IEnumerable<int> materialCardIds, Action union)
	{
		ShowDialog(cardModel, baseCardId, materialCardIds, union, false);
	}

	public void ShowDialog(CardModelBase cardModel, int baseCardId, IEnumerable<int> materialCardIds, Action union, bool limitBreakWarning)
	{
		// Must be set before the checks below, which resolve material ids through it.
		this.cardModel = cardModel;
		var todoList = new List<Action<Action>>();
		if (limitBreakWarning && CheckForWarning(baseCardId, materialCardIds, WarningType.LimitBreak)) { 
			todoList.Add(u => WarningDialog(baseCardId, materialCardIds, WarningType.LimitBreak, u));
		}
		if (CheckForWarning(baseCardId, materialCardIds, WarningType.HighRarity)) {
			todoList.Add(u => StartWaitingTask(baseCardId, materialCardIds, WarningType.HighRarity, u));
		}
		if (CheckForWarning(baseCardId, materialCardIds, WarningType.Troop)) {
			todoList.Add(u => StartWaitingTask(baseCardId, materialCardIds, WarningType.Troop, u));
		}
		if (CheckForWarning(baseCardId, materialCardIds, WarningType.Skill)) {
			todoList.Add(u => StartWaitingTask(baseCardId, materialCardIds, WarningType.Skill, u));
		}
		// The enumerator is shared by every call of caller, so each call advances one step. caller
		// is declared before it is assigned so that the lambda can pass itself on as the
		// continuation.
		var enumTodoList = todoList.GetEnumerator();
		Action caller = null;
		caller = () =>
		{
			if (!enumTodoList.MoveNext()){ 
				union();
				return;
			}
			var todo = enumTodoList.Current;
			todo(caller);
		};
		caller();
	}

	/// <summary>
	/// Shows the dialog from a task one step later rather than immediately, through the yield in
	/// WaitForNextDialog.
	/// </summary>
	private void StartWaitingTask(int baseCardId, IEnumerable<int> materialCardIds, WarningType type, Action union)
	{
		GameModel.Current.StartTask(new Solleren.IteratorTasks.Task(WaitForNextDialog(baseCardId, materialCardIds, type, union)));
	}

	private IEnumerator WaitForNextDialog(int baseCardId, IEnumerable<int> materialCardIds, WarningType type, Action union)
	{
		yield return null;
		WarningDialog(baseCardId, materialCardIds, type, union);
	}
	
	private void WarningDialog(int baseCardId, IEnumerable<int> materialCardIds, WarningType type, Action union)
	{
		// Brings the panel in and activates its whole hierarchy before the texts and columns are
		// set.
		panelManager.BringIn(GetComponent<UIBistateInteractivePanel>());
		UIBistateInteractivePanel backgroundPanel = GetComponent<UIBistateInteractivePanel>();
		Utility.SetActiveRecursively(backgroundPanel.gameObject, true);
		
		headerMessage.Text = "[#FF3C3C]" + GetHeaderText(type);
		columnMessage.Text = GetColumnText(type);
		
		// A null continuation keeps the previously stored one.
		if (union != null) {
			StartUnion = union;
		}
		CreateCardPrefab();
		SetDataCardColumns(materialCardIds, type);
	}

	private string GetHeaderText(WarningType type)
	{
		if (type == WarningType.Troop)
		{
			return TermDefinition.Instance.UnionInPossessionTroopsWarningMessage;
		}
		else if (type == WarningType.HighRarity)
		{
			return TermDefinition.Instance.UnionInPossessionRarityWarningMessage;
		}
		else if (type == WarningType.Skill)
		{
			return TermDefinition.Instance.UnionInPossessionSkillWarningMessage;
		}
		else if (type == WarningType.LimitBreak)
		{
			return TermDefinition.Instance.UnionInPossessionLimitBreakWarningMessage;
		}
		return string.Empty;
	}
	
	private string GetColumnText(WarningType type)
	{
		if (type == WarningType.Troop)
		{
			return TermDefinition.Instance.UnionLostTroop;
		}
		else if (type == WarningType.HighRarity)
		{
			return TermDefinition.Instance.UnionLostRarerity;
		}
		else if (type == WarningType.Skill)
		{
			return TermDefinition.Instance.UnionLostSkill;
		}
		else if (type == WarningType.LimitBreak)
		{
			return TermDefinition.Instance.UnionLimitBreakCard;
		}
		return string.Empty;
	}	
	
	private void CreateCardPrefab()
	{
		// Two columns of five rows, 16 apart: x -85 with y 24, 8, -8, -24, -40, then x 81 with y
		// reset to 24.
		float x = -85f, y = 24f;
		
		DestroyCardPrefab();
		
		cardObjectList = new List<GameObject>();
		
		for (int i = 0; i < 10; i++) {
			
			if (i == 5) {
				x += 166f;
				y = 24f;
			}
			
			GameObject newCard = Instantiate(cardServantColumnPrefab) as GameObject;
			newCard.transform.parent = gameObject.transform;
			newCard.transform.localPosition = new Vector3(x, y, -0.3f);
			cardObjectList.Add(newCard);
			newCard.GetComponent<CardColumnDetail>().Reset();
			y -= 16f;
		}
	}
	
	private void SetDataCardColumns(IEnumerable<int> materialCardIds, WarningType warningType)
	{
		// index advances only on a match, so matching materials fill the columns from the first
		// with no gaps; unmatched columns keep their Reset state.
		int index = 0;
		
		for (int i = 0; i < materialCardIds.Count() ; i ++) {
			
			var materialCardId = materialCardIds.ElementAt(i);
			var materialCard = cardModel.Cards.GetCardAndMaster(materialCardId);
			var materialCardName = materialCard.Master.CharacterName;
			
			var cardColumn = cardObjectList[index].GetComponent<CardColumnDetail>();

			switch (warningType)
			{
				// Each case lists materials by its own condition and shows the value behind it:
				// troop count, skill count or rarity text.
				case WarningType.Troop:
					if (materialCard.Card.TroopCount > 0) {
						cardColumn.SetData(materialCardName, materialCard.Card.TroopCount.ToString(), materialCard.Master.IsHighRarity, CardColumnDetail.SetState.Troops);
						index ++;
					}
					break;
				case WarningType.Skill:
					if (materialCard.Card.Skill.Count > 1) {
						cardColumn.SetData(materialCardName, materialCard.Card.Skill.Count.ToString(), materialCard.Master.IsHighRarity, CardColumnDetail.SetState.Skill);
						index ++;
					}
					break;
				case WarningType.HighRarity:
					if (materialCard.Master.IsHighRarity) {
						cardColumn.SetData(materialCardName, materialCard.Master.RarityDisplay, materialCard.Master.IsHighRarity);
						index ++;
					}
					break;
			
				case WarningType.LimitBreak:
					if (materialCard.Master.LimitBreakTargetRarity != null && materialCard.Master.LimitBreakTargetRarity.Any()) {
						cardColumn.SetData(materialCardName, materialCard.Master.RarityDisplay, materialCard.Master.IsHighRarity);
						index ++;
					}
					break;
			}
		}
	}

	private void DestroyCardPrefab()
	{
		// Destroys the columns from the previous dialog; the list is null before the first dialog.
		if (cardObjectList != null)
		{
			foreach(var newCard in cardObjectList)
			{
				Destroy(newCard);
			}
		}
	}
	
	#region Events

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			panelManager.Dismiss();
		}
	}
	
	private void OnAcceptButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			panelManager.Dismiss();
			// StartUnion is null until some dialog has stored a continuation; then accept only
			// dismisses.
			if (StartUnion != null)
			{
				StartUnion();
			}
		}
	}
	
	#endregion

	/// <summary>
	/// Example: a material with rarity 3 triggers HighRarity, one with 2 troops triggers Troop, and
	/// one with 2 skills triggers Skill. LimitBreak instead asks the union model whether the base
	/// card with these materials yields LimitBreakability.IsMax.
	/// </summary>
	bool CheckForWarning(int baseCardId, IEnumerable<int> materialCardIds, WarningType type) {
		bool warning = false;
		switch (type) {
		case WarningType.LimitBreak:
			warning = GameModel.Current.Union.IsLimitBreakMaxValid(baseCardId, materialCardIds) == UnionModel.LimitBreakability.IsMax;
			break;
		case WarningType.HighRarity:
			warning = CheckInMaterials(materialCardIds, pair => (int)pair.Master.Rarity >= 3);
			break;
		case WarningType.Troop:
			warning = CheckInMaterials(materialCardIds, pair => pair.Card.TroopCount > 1);
			break;
		case WarningType.Skill:
			warning = CheckInMaterials(materialCardIds, pair => pair.Card.Skill.Count > 1);
			break;
		}
		return warning;
	}

	/// <summary>
	/// Returns true at the first material the check accepts; an empty id list gives false.
	/// </summary>
	bool CheckInMaterials(IEnumerable<int> materialCardIds, Func<CardMasterPair, bool> checkFunc) {
		foreach (var materialCard in materialCardIds.Select(id => cardModel.Cards.GetCardAndMaster(id))) {
			if (checkFunc(materialCard)) {
				return true;
			}
		}
		return false;
	}
}
