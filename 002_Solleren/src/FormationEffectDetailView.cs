/*
 * Shows a table of formation stat effects, with one row per parameter and columns for the front,
 * middle and rear positions. Initialize sets the title, close button and header row and turns
 * snapping off. SetParams then hides the background close button and fills the scroll list from
 * three FormationPosition entries. Each cell holds a colored percentage or the unchanged text, and
 * closing clears the list and deactivates the object.
 */
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;

public class FormationEffectDetailView : MonoBehaviour {

	[SerializeField] private CommonPanelBackground		background;
	[SerializeField] private UIButton					closeButton;
	[SerializeField] private GameObject					formationStatusEffectRatioItemPrefab;	
	[SerializeField] private FormationStatusEffectRatioColumn topStatusEffectRatioColumn;
	
	[SerializeField] private CommonUIScrollList	scrollList;
	
	/// <summary>
	/// Values compared with FormationRatio.Influence to choose which color tag a rise or a drop
	/// receives.
	/// </summary>
	private enum StatusColorType
    {
		Negative = -1,
		Positive = 1
    };
	
	/// <summary>
	/// Once the row count goes past this value, snapping of the scroll list is turned on.
	/// </summary>
	private const int DisplayMaxColumn = 4; // スクロールリストの初の最大表示数

	public void Initialize()
	{
		this.background.Title	= TermDefinition.Instance.FormationEffectDetail;
		this.closeButton.Text	= TermDefinition.Instance.Close;
		this.closeButton.SetInputDelegate( OnCloseButton );
		
		var advancedGuard = TermDefinition.Instance.AdvancedGuard;
		var middleGuard   = TermDefinition.Instance.MiddleGuard;
		var rearGuard     = TermDefinition.Instance.RearGuard;
		this.topStatusEffectRatioColumn.SetData(string.Empty, advancedGuard, middleGuard, rearGuard );
		
		this.scrollList.snap = false;
	}
	
	public void SetParams(List<FormationPosition> formationList)
	{
		background.CloseButton.Hide(true);
		this.SetScrollList(formationList);
	}
	
	/// <summary>
	/// Expects at least three positions (0 front, 1 middle, 2 rear), whose PositionRatio lists line
	/// up by index and are at least as long as the first. Rows whose three statuses are all zero
	/// are skipped. Snapping turns on once more than four rows are added, so the fifth row sets it.
	/// </summary>
	private void SetScrollList(List<FormationPosition> formationPositions)
	{
		int columnCount = 0;

		var firstList  = formationPositions[0];
		var secondList = formationPositions[1];
		var thirdList  = formationPositions[2];

		for (int ratioIndex = 0; ratioIndex < firstList.PositionRatio.Count; ratioIndex++)
        {
			if (!CheckEffectParameter(
				firstList.PositionRatio[ratioIndex].Status,
				secondList.PositionRatio[ratioIndex].Status,
				thirdList.PositionRatio[ratioIndex].Status))
			{
				continue;
			}
			
			GameObject obj = Utility.Instantiate(null, this.formationStatusEffectRatioItemPrefab);
			UIListItemContainer item = obj.GetComponent<UIListItemContainer>();
			FormationStatusEffectRatioColumn view = obj.GetComponent<FormationStatusEffectRatioColumn>();

			var parameterName = firstList.PositionRatio[ratioIndex].ParameterName;
			var advancedGuardRatioText = this.SetParameterText(firstList.PositionRatio[ratioIndex]);
			var middleGuardRatioText   = this.SetParameterText(secondList.PositionRatio[ratioIndex]);
			var rearGuardRatioText     = this.SetParameterText(thirdList.PositionRatio[ratioIndex]);

			view.SetData(parameterName, advancedGuardRatioText, middleGuardRatioText, rearGuardRatioText);

			this.scrollList.AddItem(item);
			columnCount++;

			if(DisplayMaxColumn < columnCount) //4段を超えるときはスクロールリストを有効にする
			{
				this.scrollList.snap = true;
			}
        }
	}
	
	private bool CheckEffectParameter(double advancedStatus, double middleStatus, double rearStatus)
	{ //アビリティが0.0%のカラムは表示しない。カラム単位なので、右上下であれば表示される
		return (advancedStatus != 0 || middleStatus != 0 || rearStatus != 0);
	}

	/// <summary>
	/// A zero status returns the unchanged text with no color. For influence -1 a rise gets
	/// [#FF3C3C] and a drop gets [#008DE6]; for influence 1 it is the reverse, and other influences
	/// get no tag. The magnitude goes into PercentUp or PercentDown; for example status -5 with
	/// influence 1 gives [#FF3C3C] followed by PercentDown formatted with 5.
	/// </summary>
	private string SetParameterText(FormationRatio formationRatio)
	{
		var returnString = string.Empty;
		
		var ratioStatus = formationRatio.Status;
		if( ratioStatus == 0 )
		{
			return TermDefinition.Instance.Unchange;
		}
		
		switch( formationRatio.Influence )
		{
		    case (int)StatusColorType.Negative:
			    returnString += ( 0 < ratioStatus ) ? "[#FF3C3C]" : "[#008DE6]";
			    break;

		    case (int)StatusColorType.Positive:
			    returnString += ( 0 < ratioStatus ) ? "[#008DE6]" : "[#FF3C3C]";
			    break;
		}
		
		string textFormat = (0 < ratioStatus) ? TermDefinition.Instance.PercentUp : TermDefinition.Instance.PercentDown;
		returnString += string.Format(textFormat, Math.Abs(ratioStatus) );
		
		return returnString;
	}
	
	/// <summary>
	/// Only taps close the view; the list is cleared here and then again inside Close.
	/// </summary>
	private void OnCloseButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			this.scrollList.ClearList( true );
			this.Close();
		}
	}
	
	public void Open()
	{
		Utility.SetActiveRecursively(this.gameObject, true);
	}
	
	public void Close()
	{
		this.scrollList.ClearList( true );
		Utility.SetActiveRecursively(this.gameObject, false);
	}
}
