/*
 * Provides the skip control for the opening. A tap on the next button logs the same OpeningEnd
 * event as the finished animation and changes straight to the WorldSelection scene.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class OpeningController : MonoBehaviour
{
	[SerializeField] UIButton nextBtn;
	[SerializeField] SpriteText skipText;
	
	void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		GameModel.Current.SceneChanger.FadeIn();
		skipText.Text = "[#CCCCCC]" + TermDefinition.Instance.OpeningSkip;
		nextBtn.SetInputDelegate(MoveNextScene);
	}
	
	private void MoveNextScene(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.KpiDriver.LogEvent("OpeningEnd");
			GameModel.Current.SceneChanger.Change("WorldSelection");
		}
	}
}
