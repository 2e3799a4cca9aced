/*
 * Builds the offer screen. It fills the labels from TermDefinition and opens the offer through
 * Noah for the first owner ID. It also claims the offer reward: it snapshots the user's CP, shows
 * a busy indicator, sends the transfer request with the first owner and world IDs, and then
 * compares the returned CP with the snapshot to choose the dialog text. Closing that dialog goes
 * back a scene.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class OfferController : GameEventDrivenBehavior
{
	[SerializeField] private SpriteText OfferText;
	[SerializeField] private UIButton OpenOfferBtn;
	[SerializeField] private UIButton RewardBtn;
	
	/// <summary>
	/// Both overrides are empty, so this screen subscribes to no model events.
	/// </summary>
	protected override void SubscribeModel (GameModel.ChildModels model) {}
	protected override void UnsubscribeModel (GameModel.ChildModels model) {}
	
	private void Start () 
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		GameModel.Current.SceneChanger.FadeIn();
		SetGame(GameModel.Current);
		
		OpenOfferBtn.Text = TermDefinition.Instance.OpenOfferButtonText;
		RewardBtn.Text = TermDefinition.Instance.RewardText;
		OfferText.Text = "[#24162A]" + TermDefinition.Instance.OfferExplainText;
		OpenOfferBtn.SetInputDelegate(OnOpenOfferBtn);
		RewardBtn.SetInputDelegate(OnRewardBtn);
	}
	
	public void OnOpenOfferBtn(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			NoahUnity.Noah.Instance.Offer(GameModel.Current.LoginInfo.FirstOwnerID, NoahUnity.Noah.Orientation.EITHER);
		}
	}
	
	public void OnRewardBtn(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// CP before the request. For example, 120 here and 150 in the result gives a gain of
			// 30 for the received-CP message, while a gain of 0 or less shows the no-reward text.
			int userCpCash = GameModel.Current.User.UserPoint.Cp;
			GameModel.Current.IndicatorController.BeginIndicator();
			string tmpHtmlURL = GameModel.Current.HtmlBaseURL;
			GameModel.Current.ResetHtmlAndAPIBaseURL();
			GameModel.Current.Offer.RequestTransferOfferReward(GameModel.Current.LoginInfo.FirstOwnerID, GameModel.Current.World.WorldId)
				.OnComplete(t => {
					GameModel.Current.IndicatorController.EndIndicator();
					// On error the indicator is still ended, but no dialog appears and the screen
					// stays as it is.
					if (t.Error == null)
					{
						string text = string.Empty;
						int cp = t.Result.UserPoint.Cp - userCpCash;
						if (0 < cp) {
							text = string.Format(TermDefinition.Instance.OfferRewardReceiveCP, cp);
						} else {
							text = TermDefinition.Instance.OfferRewardNone;
						}
						CommonDialogWindow.ButtonStruct closeButton = new CommonDialogWindow.ButtonStruct(
							TermDefinition.Instance.Close, (tag) => {
								GameModel.Current.CloseDialog();
								GameModel.Current.SceneChanger.Back();
							}, null);
						GameModel.Current.ShowDialog(text, closeButton, null);
					}
				});
			// The saved HTML base URL is put back as soon as the request has been issued, without
			// waiting for OnComplete.
			GameModel.Current.HtmlBaseURL = tmpHtmlURL;
		}
	}
}
