/*
 * Drives the picture-book scene. Start adjusts the screen and initializes the view, which
 * asynchronously fetches the picture-box list. On success it fills and opens the view. It then
 * offers pending rewards one dialog at a time until none remain, and after that calls
 * CheckNewInfo.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Common;

public class PictureBoxController : MonoBehaviour {

    [SerializeField]
    private PictureBoxView pictureBoxView;

    private void Start(){
		GameModel.Current.SceneChanger.AdjustScreen();
        Initialize();
        GameModel.Current.SceneChanger.FadeIn();
    }

    public void Initialize(){
        pictureBoxView.Initialize();
        // If the fetch fails, nothing more happens: the view stays initialized but is never filled
        // or opened.
        GameModel.Current.PictureBox.GetPictureBoxList().OnComplete(t => {
            if(t.Error == null){
                GameModel.Current.SceneChanger.FadeIn();
                this.pictureBoxView.SetParams();
                this.pictureBoxView.Open();
                if(GameModel.Current.PictureBox.HasReward){
                    this.ShowRewardDialog(GameModel.Current.PictureBox.GetFirstRewardItem());
				}
			}
		});
    }

    private void ShowRewardDialog(PictureBoxRewardItem rewardItem){
        // Pressing OK claims this reward. A success reopens the dialog for the next pending
        // reward, so rewards are claimed one by one.
        Action<string> yesButtonEvent = data => {
            GameModel.Current.IndicatorController.BeginIndicator();
            GameModel.Current.PictureBox.AcquirePictureBoxReward(rewardItem).OnComplete(t => {
                // The dialog closes and the indicator ends whether or not the claim failed. A
                // failure then shows no further dialog and skips CheckNewInfo.
                GameModel.Current.CloseDialog();
                GameModel.Current.IndicatorController.EndIndicator();
                if(t.Error == null){
                    if(GameModel.Current.PictureBox.HasReward){
                        ShowRewardDialog(GameModel.Current.PictureBox.GetFirstRewardItem());
                    }else{
                        GameModel.Current.CheckNewInfo();
                    }
                }
            });
        };
        GameModel.Current.ShowDialog(rewardItem.DialogMessage, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, yesButtonEvent));
    }
}
