/*
 * Shows both sides' alliance names and scores in a war and animates a gauge whose own-side bar
 * width is the own share of the total score. Initialize subscribes to the war model's member-info
 * event and the map model's map-completed event, and registers their removal through
 * AddDisposable. A successful map update passes the score list to UpdateView. Every UpdateView
 * overload reduces its input to an own and an opponent score and calls StartAnimation, which
 * builds curves from the previous values to the new ones. Update then steps through those curves
 * one frame at a time and calls the optional end delegate when finished.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class WarScoreGaugeController : EventDrivenBehavior {
	private WarModel warModel {
		get;
		set;
	}
	
	private WarMapModel mapModel {
		get;
		set;
	}
	
	private bool isAnimating {
		get;
		set;
	}
	
	/// <summary>
	/// Counts Update calls, not seconds, so the animation length depends on frame rate; it runs
	/// from 0 to 15 and the animation ends when it reaches 16.
	/// </summary>
	private float animationFrameCount {
		get;
		set;
	}
	
	private AnimationCurve curveScaleX {
		get;
		set;
	}
	
	private AnimationCurve curveOwnScore {
		get;
		set;
	}
	
	private AnimationCurve curveOpponentScore {
		get;
		set;
	}
	
	private AnimationEndDelegate animationEndDel {
		get;
		set;
	}
	
	/// <summary>
	/// Invoked once when an animation's last frame has passed, if one was set through
	/// SetAnimationEndDelegate.
	/// </summary>
	public delegate void AnimationEndDelegate();
	
	[SerializeField]
	private SpriteText warAllianceNameOwn;
	
	[SerializeField]
	private SpriteText warAllianceNameOpponent;
	
	[SerializeField]
	private SpriteText warAllianceScoreOwn;
	
	[SerializeField]
	private SpriteText warAllianceScoreOpponent;
	
	[SerializeField]
	private SimpleSprite warAllianceScoreGaugeOwn;
	
	[SerializeField]
	private SimpleSprite warAllianceScoreGaugeOwnShadow;
	
	public WarScoreGaugeController () : base()
	{
	}

	/// <summary>
	/// Last target scores, used as the start values of the next score curves; StartAnimation sets
	/// them to the new target at once, so an animation started mid-way begins its numbers at the
	/// previous target, while the gauge starts from its actual current scale.
	/// </summary>
	private int currentOwnScore;
	private int currentOpponentScore;
	
	/// <summary>
	/// Must run before map updates can reach the gauge; the names are filled immediately instead of
	/// waiting for the first member-info event.
	/// </summary>
	public void Initialize ()
	{
		this.warModel = GameModel.Current.War;
		this.mapModel = warModel.MapModel;
		
		this.warModel.OnMemberInfoUpdated += UpdateAllianceInfo;
		this.AddDisposable (warModel, (x) => x.OnMemberInfoUpdated -= UpdateAllianceInfo);
		
		this.mapModel.GetMapCompleted += OnMapUpdated;
		this.AddDisposable (mapModel, (x) => x.GetMapCompleted -= OnMapUpdated);
		
		UpdateAllianceInfo ();
	}
	
	private void UpdateAllianceInfo ()
	{
		// The entry whose id equals WarGroupId goes to the own label, and any other entry
		// overwrites the opponent label, so the last non-own entry wins.
		foreach (AllianceWarInfo war in warModel.AllianceWarList) {
			if (war.AllianceId == GameModel.Current.War.WarGroupId && warAllianceNameOwn != null) {
				warAllianceNameOwn.Text = war.AllianceName;
				if (warModel.AllyNum.HasValue)
				{
					// Appends the member count, formatted with the WarUserNum term, only when the
					// model has one.
					warAllianceNameOwn.Text += string.Format (TermDefinition.Instance.WarUserNum, warModel.AllyNum);	
				}
				
			} else if (warAllianceNameOpponent != null) {
				warAllianceNameOpponent.Text = war.AllianceName;
				
				if (warModel.OpponentNum.HasValue)
				{
					warAllianceNameOpponent.Text += string.Format (TermDefinition.Instance.WarUserNum, warModel.OpponentNum);	
				}
			}
		}
	}

	void Update ()
	{
		if (isAnimating)
			UpdateAnimation ();
		}
	
	private void UpdateAnimation ()
	{
		// Frames 0 through 15 are all drawn, so the final frame shows exactly the target values.
		if (animationFrameCount <= 15f) {
			float scaleX = curveScaleX.Evaluate (animationFrameCount);
			warAllianceScoreGaugeOwn.gameObject.transform.localScale = new Vector3 (scaleX, 1, 1);
			// Keeps gauge scale × shadow scale at 0.5, e.g. gauge 0.25 gives shadow 2; a zero
			// gauge uses 1 to avoid dividing by zero. ResetView's 0.5 and 1 pair follows the same
			// rule.
			warAllianceScoreGaugeOwnShadow.gameObject.transform.localScale = new Vector3 (scaleX == 0 ? 1 : 0.5f / scaleX, 1, 1);
			
			// Curve values are truncated to int, so intermediate numbers round toward zero.
			int score = (int)curveOwnScore.Evaluate (animationFrameCount);
			warAllianceScoreOwn.Text = score.ToString();
			score = (int)curveOpponentScore.Evaluate (animationFrameCount);
			warAllianceScoreOpponent.Text = score.ToString();
			animationFrameCount++;
		} else {
			isAnimating = false;
			if (animationEndDel != null)
				animationEndDel ();
		}
	}
	
	private void StartAnimation (float newScaleX, int ownScore, int opponentScore)
	{
		// Starts from the gauge's current scale so a new animation continues from where the bar is
		// drawn.
		float scaleX = warAllianceScoreGaugeOwn.gameObject.transform.localScale.x;
		
		this.curveScaleX = new AnimationCurve (new Keyframe (0f, scaleX), new Keyframe (15f, newScaleX));
		this.curveOwnScore = new AnimationCurve (new Keyframe (0f, (float)currentOwnScore), new Keyframe (15f, (float)ownScore));
		this.curveOpponentScore = new AnimationCurve (new Keyframe (0f, (float)currentOpponentScore), new Keyframe (15f, (float)opponentScore));
		
		currentOwnScore = ownScore;
		currentOpponentScore = opponentScore;
		
		isAnimating = true;
		animationFrameCount = 0f;
	}
	
	private void OnMapUpdated (bool isSuccess)
	{
		// A failed map fetch leaves the gauge as it is.
		if (!isSuccess)
			return;
		
		UpdateView (mapModel.AllianceWarScoreList);
	}
	
	public void SetAnimationEndDelegate (AnimationEndDelegate del)
	{
		this.animationEndDel = del;
	}

	/// <summary>
	/// Sets the gauge to an even split with zero scores without animating; isAnimating is not
	/// changed, so an animation already running keeps writing its remaining frames.
	/// </summary>
	public void ResetView ()
	{
		currentOwnScore = 0;
		currentOpponentScore = 0;
	
		warAllianceScoreOwn.Text = "0";
		warAllianceScoreOpponent.Text = "0";
		
		warAllianceScoreGaugeOwn.gameObject.transform.localScale = new Vector3 (0.5f, 1f, 1f);
		warAllianceScoreGaugeOwnShadow.gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
	}
	
	public void UpdateView (int ownScore, int opponentScore)
	{
		int totalScore = ownScore + opponentScore;
		// Own share of the total, e.g. own 30 and opponent 10 gives 0.75; when both are 0 the
		// gauge is split evenly at 0.5.
		float scaleX = totalScore > 0 ? (float)ownScore / (float)(totalScore) : 0.5f;
		StartAnimation (scaleX, ownScore, opponentScore);
	}
	
	public void UpdateView (List<AllianceWarScore> allianceWarScoreList)
	{
		// A null list is ignored and the gauge keeps its current state.
		if (allianceWarScoreList == null) {
			return;
		}
		
		int ownScore = 0;
		int opponentScore = 0;
		
		// If several entries match one side the last one wins; a side with no entry stays 0.
		foreach (AllianceWarScore war in allianceWarScoreList) {
			if (war.AllianceId == GameModel.Current.War.WarGroupId) {
				ownScore = war.AllianceScore;
			} else {
				opponentScore = war.AllianceScore;
			}
		}
		
		UpdateView (ownScore, opponentScore);
	}
	
	public void UpdateView (List<AllianceWarInfo> allianceWarInfoList)
	{
		int ownScore = 0;
		int opponentScore = 0;
		
		foreach (AllianceWarInfo war in allianceWarInfoList) {
			if (war.AllianceId == GameModel.Current.War.WarGroupId) {
				// Nullable scores count as 0.
				ownScore = war.AllianceScore ?? 0;
			} else {
				opponentScore = war.AllianceScore ?? 0;
			}
		}
		
		UpdateView (ownScore, opponentScore);
	}
	
	public void UpdateView (List<StrifeTeamInfo> strifeTeamInfoList)
	{
		int ownScore = 0;
		int opponentScore = 0;
		
		foreach (StrifeTeamInfo strifeTeam in strifeTeamInfoList) {
			// Teams are told apart by IsOwn rather than by alliance id.
			if (strifeTeam.IsOwn) {
				ownScore = strifeTeam.TeamScore ?? 0;
			} else {
				opponentScore = strifeTeam.TeamScore ?? 0;
			}
		}
		
		UpdateView (ownScore, opponentScore);
	}
}
