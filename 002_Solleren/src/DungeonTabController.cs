/*
 * Turns a row of radio buttons into unit tabs. Start tags each button with its list index and
 * labels it counting from one, so index 0 reads Unit1. A tap copies that index into CurrentTabNo
 * and then calls the optional delegate. ChangeTab selects a tab from code without calling the
 * delegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DungeonTabController : MonoBehaviour {
	[SerializeField] private DungeonUnitSelectionView view;
	[SerializeField] private List<UIRadioBtn> tabList = new List<UIRadioBtn>();
	
	public Action OnTouchUnitSelectTabDelegate;
	
	private void Start () {
		for (int i = 0; i < tabList.Count; i++) {
			tabList[i].data = i;
			tabList[i].SetInputDelegate(OnTouchTab);
			tabList[i].Text = TermDefinition.Instance.Unit + (i + 1);
		}
	}
	
	public void OnTouchTab(ref POINTER_INFO ptr) {		
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			UIRadioBtn btn = ptr.targetObj.gameObject.GetComponent<UIRadioBtn>();
			view.SortieModel.CurrentTabNo = (int)btn.data;
			if(OnTouchUnitSelectTabDelegate != null)
			{
				OnTouchUnitSelectTabDelegate();
			}
		}
	}
	public void ChangeTab(int tabNo) {
		tabList[tabNo].Value = true;
		view.SortieModel.CurrentTabNo = tabNo;
	}
}
