/*
 * Shows the final league result for one duel report: the league title, own team, win and loss
 * totals, one line per round and an optional reward. SetData brings the panel in with the next
 * button disabled and the toggle objects hidden. It then plays the animation, or when skipping it
 * stops child particles and calls ShowFinalResult at once. ShowFinalResult reveals the hidden
 * objects, enables next and darkens the background; LeagueDuelResultAnimation calls it when the
 * animation ends. Tapping next dismisses the panel, then invokes OnNextClick.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;

public class LeagueDuelFinalResultView : MonoBehaviour
{
	[SerializeField]
	private UIButton presentButton;
	
	[SerializeField]
	private UIButton nextButton;
	
	[SerializeField]
	private SpriteText leagueTitle;
	
	[SerializeField]
	private SpriteText teamName;
	
	[SerializeField]
	private SpriteText result;
	
	[SerializeField]
	private List<SpriteText> rounds;
	
	[SerializeField]
	private SpriteText rewardHeader;

	[SerializeField]
	private SimpleSprite background;

	[SerializeField]
	private List<GameObject> toggleHideObjects;

	[SerializeField]
	private List<ParticleSystem> particles;
	
	/// <summary>
	/// Reward item instance, created from Resources on the first call that has a reward and reused
	/// after that.
	/// </summary>
	GameObject _rewardItemObject;
	/// <summary>
	/// Next button position, captured at the end of the first SetData while it is still zero;
	/// Update keeps the button at this spot.
	/// </summary>
	Vector3 _nextButtonOrigPosition;

	UIPanel leagueFinalResultPanel;

	public System.Action OnNextClick;

	void Start()
	{
		this.presentButton.SetInputDelegate(this.OnPresentButton);
		this.nextButton.SetInputDelegate(this.OnNextButton);
		rewardHeader.Text = TermDefinition.Instance.LeagueDuelReward;
	}

	void OnDisable()
	{
		// Particles are cleared on disable so old effects do not appear on the next display.
		foreach (var p in particles) {
			p.Clear();
		}
	}
	
	public void SetData(Solleren.TSS.RPC.DuelReport duelReport, Solleren.TSS.RPC.RewardItem rewardItem, bool isSkipReport)
	{
		if (!leagueFinalResultPanel)
			leagueFinalResultPanel = GetComponent<UIPanel>();
		leagueFinalResultPanel.BringIn();
		background.SetColor(new Color(1f, 1f, 1f, 1f));
		
		// The present button works only when there is a reward; with none, an existing reward
		// object is hidden below.
		presentButton.controlIsEnabled = (rewardItem != null);
		if (rewardItem != null) {
			if(_rewardItemObject == null)
			{
				Object rewardResource = Resources.Load("Common/Prefabs/RewardItem");
				_rewardItemObject = Object.Instantiate(rewardResource) as GameObject;
				_rewardItemObject.transform.parent = transform.FindChild("Reward").transform;
				_rewardItemObject.transform.localPosition = new Vector3(0, -5, -1);
			}
			
			RewardItemView rewardItemView = _rewardItemObject.GetComponent<RewardItemView>();
			rewardItemView.SetData(rewardItem, RewardItemView.Alignment.Center, 28f, 17f);
		}
		if (_rewardItemObject != null) {
			Utility.SetActiveRecursively(_rewardItemObject, rewardItem != null);
		}
		
		this.SetNextButtonState(false);
		
		presentButton.Text = TermDefinition.Instance.ReceivePresent;
		if(duelReport.IsLastReport) {
			nextButton.Text = TermDefinition.Instance.Close;
		} else {
			nextButton.Text = TermDefinition.Instance.Next;
		}

		leagueTitle.Text = duelReport.LeagueDuelReport.LeagueTitle + "  " + TermDefinition.Instance.FinalResult;
		teamName.Text = duelReport.LeagueDuelReport.OwnTeamName;

		// Every result counts in exactly one total. For example, win, loss, win gives won 2 and
		// lost 1.
		var won = duelReport.LeagueDuelReport.LeagueResults.Where(x => x.IsWin).Count();
		var lost = duelReport.LeagueDuelReport.LeagueResults.Where(x => !x.IsWin).Count();
		result.Text = string.Format(TermDefinition.Instance.WinLoseFormat, won, lost);
		
		// All round labels are blanked first, so lines from an earlier report do not remain when
		// this one has fewer rounds.
		rounds.ForEach(s => s.Text = string.Empty);
		var results = duelReport.LeagueDuelReport.LeagueResults;
		for (var i = 0; i < results.Count; i++)
		{
			rounds[i].Text = GetRoundResult(results[i]);
		}

		ToggleObjectsVisible(false);
		if (!isSkipReport) {
			animation.Play();
		} else {
			var ps = GetComponentsInChildren<ParticleSystem>();
			foreach (var p in ps) {
				p.Stop();
			}
			ShowFinalResult();
		}


		if (_nextButtonOrigPosition == Vector3.zero) {
			_nextButtonOrigPosition = nextButton.transform.position;
		}
	}

	void Update()
	{
		// アニメーションで position を書き換えているが、再生が終わったら表示がズレるので修正
		if (this.nextButton.transform.position != _nextButtonOrigPosition) {
			// This runs every frame, so any move the animation makes is undone on the next frame.
			this.nextButton.transform.position = _nextButtonOrigPosition;
		}
	}

	string GetRoundResult(Solleren.TSS.RPC.LeagueResult leagueResult)
	{
		var resultText = string.Empty;
		// For example, a win against team X gives the Nought mark, two spaces, then X.
		resultText += leagueResult.IsWin ? TermDefinition.Instance.Nought : TermDefinition.Instance.Cross;
		resultText += "  " + leagueResult.OpponentTeamName;
		return resultText;
	}
	
	void OnPresentButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.Change("PresentBox");
		}
	}
	
	void OnNextButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			leagueFinalResultPanel.Dismiss();
			// Dismiss runs first, so OnNextClick runs while this panel is already leaving.
			if (OnNextClick != null) {
				OnNextClick();
			}
		}
	}

	public void ShowFinalResult()
	{
		ToggleObjectsVisible(true);
		this.SetNextButtonState(true);
		background.SetColor(new Color(0.14f, 0.14f, 0.14f, 1f)); 
	}

	void ToggleObjectsVisible(bool isShown)
	{
		foreach (var o in toggleHideObjects) {
			Utility.SetActiveRecursively(o, isShown);
		}
	}

	void SetNextButtonState(bool isEnabled)
	{
		this.nextButton.controlIsEnabled = isEnabled;
	}
}
