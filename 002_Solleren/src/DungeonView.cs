/*
 * Shows the number of hunting units against the maximum, and when the model's MobageMode is set,
 * moves the title to x = -200 on start.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;

public class DungeonView : MonoBehaviour
{
	[SerializeField]
	private SpriteText unitCountText;
	[SerializeField]
	private SpriteText titleText;

	void Start()
	{
		if (GameModel.Current.MobageMode)
		{
			var pos = titleText.transform.position;
			titleText.transform.position = new Vector3(-200f, pos.y, pos.z);
		}
	}

	public void SetData(string message, int huntingUnitNum, int huntingUnitMaxNum)
	{
		SetHuntUnitNum(huntingUnitNum, huntingUnitMaxNum);
	}

	public void SetHuntUnitNum(int huntingUnitNum, int huntingUnitMaxNum)
	{
		// Below the maximum the count gets one color tag, and at or above it the warning tag; for
		// example, 3 and 5 give the label, the first tag and "3/5".
		var maxColor = huntingUnitNum < huntingUnitMaxNum ? "[#FFFFFF]" : "[#FF3C3C]";
		unitCountText.Text = TermDefinition.Instance.HuntingUnitCountLabel + maxColor + huntingUnitNum + "/" + huntingUnitMaxNum;
	}
}
