/*
 * Fills a dungeon result screen from a DungeonReport and animates its hunt-rate bar. Show writes
 * the labels, icon, reward rows and growth slots, and starts texture loads whose callbacks put the
 * pictures in later. It also arms the bar animation, which Update then advances once per frame.
 * Reward rows and loading spinners are created on first need and reused on later Show calls, and
 * unused rows are hidden rather than destroyed. The next and close buttons raise onNext and
 * onClose once each, and the detail button opens a shared growth-detail panel for the current
 * report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
public class DungeonReportView : MonoBehaviour {
	/// <summary>
	/// Two icon cells in the same atlas row, two eighth-widths apart. The campaign cell is used
	/// when the report carries a campaign expiry date.
	/// </summary>
	private static readonly Rect DefaultIconUVs = new Rect((1f/4f)*3f+ (1f/4f/8f), 3f/4f, 1f/4f/4f, 1f/4f/2f);
	private static readonly Rect CampaignIconUVs = new Rect((1f/4f)*3f+ (1f/4f/8f)*3f, 3f/4f, 1f/4f/4f, 1f/4f/2f);
	private static readonly Rect goodSuccessImageUVs = new Rect(1f/4f, 0f, 17f/32f, 1f/2f);
	private static readonly Rect superSuccessImageUVs = new Rect(1f/4f, 2f/4f, 17f/32f, 1f/2f);
	/// <summary>
	/// Vertical gap added below each reward row when SetRewardItem stacks the rows.
	/// </summary>
	private const float REWARD_PADDING = 1.5f;
	private const float Hundred = 100f;
	/// <summary>
	/// The bar animation takes this many Update calls, so how long it lasts depends on the frame
	/// rate.
	/// </summary>
	private const int AnimationFrames = 60;
	[SerializeField] private SpriteText titleText;
	[SerializeField] private UIButton closeButton;
	[SerializeField] private UIButton nextButton;
	[SerializeField] private UIButton detailButton;
	[SerializeField] private SpriteText dungeonName;
	[SerializeField] private SimpleSprite dungeonImage;
	[SerializeField] private SimpleSprite successImage;
	[SerializeField] private SimpleSprite dungeonTypeIcon;
	[SerializeField] private SpriteText huntRateLabel;
	[SerializeField] private SpriteText huntRate;
	[SerializeField] private UIProgressBar huntRateBar;
	[SerializeField] private SpriteText goalMessage;
	[SerializeField] private SpriteText goalLabel;
	[SerializeField] private SpriteText rewardLabel;
	[SerializeField] private SpriteText growLabel;
	[SerializeField] private SpriteText nextDungeonMessage;
	[SerializeField] private SimpleSprite nextDungeonImage;
	[SerializeField] private GameObject loadingIconPrefab;
	[SerializeField] private GameObject rewardItemPrefab;
	[SerializeField] private GameObject[] simpleGrowthList;
	private Material dungeonImageMaterial;
	private GameObject loadingIcon;
	private GameObject nextLoadingIcon;
	private DungeonReport currentReport;
	/// <summary>
	/// Reusable pools of reward rows. SetRewardItem loops over the pool, not the reward list, so at
	/// most 2 goal rewards and 4 rewards are shown.
	/// </summary>
	private GameObject[] goalRewardItems = new GameObject[2];
	private GameObject[] rewardItems = new GameObject[4];
	/// <summary>
	/// _delta is the amount the bar grows each frame. _isFinish starts true, so Update does nothing
	/// until Show arms the animation.
	/// </summary>
	private float _delta;
	private bool _isFinish = true;
	private GameObject growDetailObj;
	
	public event Action onNext;
	public event Action onClose;
	
	// ダンジョンレポートを表示する
	public void Show(DungeonReport report)
	{
		currentReport = report;
		dungeonName.Text = currentReport.DungeonName ?? string.Empty;
		
		// The material is created once and then assigned to both dungeon pictures in their load
		// callbacks.
		if (dungeonImageMaterial == null) {
			Material copyMaterial = new Material (Shader.Find ("Mobile/Unlit (Supports Lightmap)"));
			dungeonImageMaterial = copyMaterial;
		}

		// Any non-empty campaign expiry date selects the campaign icon.
		if (!string.IsNullOrEmpty (currentReport.DungeonCampaignExpiredDate)) {
			dungeonTypeIcon.SetUVs (CampaignIconUVs);
		} else {
			dungeonTypeIcon.SetUVs (DefaultIconUVs);
		}
		// Must run after dungeonName.Text is set, because it reads the text's TotalWidth.
		SetDungeonTypeIconPosition ();
		SetMessages (report.IsGoal);
		SetSuccessImage (report.SuccessType);
		if (report.IsGoal) {
			nextDungeonMessage.Text = report.NextDungeonMessage;
			// The next-dungeon picture is shown only when exactly one entry has a value, and then
			// the entry that has a value is used, wherever it sits in the list.
			if (report.NextDungeonType.Count (e => e.HasValue) == 1) {
				Utility.SetActiveRecursively (nextDungeonImage.gameObject, true);
				SetNextDungeonImage (report.NextDungeonType.First (e => e.HasValue).Value);
			} else {
				Utility.SetActiveRecursively (nextDungeonImage.gameObject, false);
			}
			
			// In a goal report, goal rewards stack down from y 93 and normal rewards from y 58.
			// Without a goal, the rewards start at y 75.5.
			SetRewardItem (goalRewardItems, report.GoalReward, 93f);
			SetRewardItem (rewardItems, report.Reward, 58f);
		} else {
			SetRewardItem (rewardItems, report.Reward, 75.5f);
		}
		SetDungeonImage (report.DungeonType);
		
		// Only growth entries whose card is in the player's card list are shown, one per slot in
		// report order. Slots past the filtered count are hidden, and entries past the slot count
		// are not shown.
		var cards = report.CharacterGrow.Where (x => GameModel.Current.Card.Cards.Any (y => y.CardId == x.CardId));
		for (int k = 0; k < simpleGrowthList.Count(); k++) {
			if (k < cards.Count()){
				Utility.SetActiveRecursively(simpleGrowthList[k], true);
				simpleGrowthList [k].GetComponent<DungeonSimpleGrowthView> ().SetData (cards.ElementAt (k));
			} else {
				Utility.SetActiveRecursively(simpleGrowthList[k], false);
			}
		}

		_isFinish = false;
		// Example: HuntRateBefore 40 and HuntRateAfter 70 give _delta = (30/100)/60 = 0.005, so
		// the bar moves from 0.4 to 0.7 over 60 frames.
		_delta = (float)((report.HuntRateAfter - report.HuntRateBefore)/Hundred) / DungeonReportView.AnimationFrames;
		huntRateBar.Value = (float)(report.HuntRateBefore / Hundred);
		huntRate.Text = (report.HuntRateBefore / Hundred).ToString("0%");
	}

	/// <summary>
	/// Puts the type icon 2 units left of the name's left edge, treating the name's local x as its
	/// center. For example, x 10 and width 40 give an icon x of 10 - 20 - 2 = -12.
	/// </summary>
	private void SetDungeonTypeIconPosition() {
		var position = dungeonTypeIcon.transform.localPosition;
		position.x = dungeonName.transform.localPosition.x - (dungeonName.TotalWidth / 2f) - 2f;
		dungeonTypeIcon.transform.localPosition = position;
	}
	
	/// <summary>
	/// Casts the raw int to the success enum. Normal hides the badge, Good and Super set their
	/// atlas region and show it, and any other value leaves the badge as it was.
	/// </summary>
	private void SetSuccessImage(int type) {
		switch ((DungeonReport.SuccessTypeValue)type) {
		case DungeonReport.SuccessTypeValue.Normal:
			successImage.Hide (true);
			break;
		case DungeonReport.SuccessTypeValue.Good:
			successImage.SetUVs (DungeonReportView.goodSuccessImageUVs);
			successImage.Hide (false);
			break;
		case DungeonReport.SuccessTypeValue.Super:
			successImage.SetUVs (DungeonReportView.superSuccessImageUVs);
			successImage.Hide (false);
			break;
		}
	}
			
	/// <summary>
	/// While armed, the bar grows by _delta each frame until it reaches HuntRateAfter, then it is
	/// set to exactly that value so it does not overshoot. If After is below Before, the first
	/// frame already passes the test and the bar jumps straight to After.
	/// </summary>
	public void Update () {
		if (_isFinish != true) {
			huntRateBar.Value += _delta;
			if (huntRateBar.Value * DungeonReportView.Hundred >= (float)currentReport.HuntRateAfter) {
				huntRateBar.Value = (float)currentReport.HuntRateAfter / DungeonReportView.Hundred;
				_isFinish = true;
			}
			// The text follows the bar, rounded to whole percents.
			huntRate.Text = (huntRateBar.Value).ToString("0%");
		}
	}
	

	
	// メッセージを定義より取得して設定する
	private void SetMessages(bool isGoal) {
		// タイトル表示
		titleText.Text = TermDefinition.Instance.DungeonReportTitle;
		// 次へ、閉じるボタン表示
		if (GameModel.Current.Dungeon.ReportQueue.Count > 1) {
			nextButton.Text = TermDefinition.Instance.Next;
		} else {
			nextButton.Text = TermDefinition.Instance.Close;
		}
		nextButton.SetInputDelegate(OnNextButton);
		closeButton.SetInputDelegate(OnCloseButton);

		// 詳細ボタン
		detailButton.Text = TermDefinition.Instance.Detail;
		detailButton.SetInputDelegate (OnDetailButton);

		// 討伐率
		huntRateLabel.Text = TermDefinition.Instance.HuntRate;
		// 獲得報酬テキスト
		rewardLabel.Text = TermDefinition.Instance.HuntReward;
		// 成長
		growLabel.Text = TermDefinition.Instance.Growth;
		// Goal texts are written only for a goal report; otherwise they keep what they held
		// before.
		if (isGoal) {
			goalMessage.Text = TermDefinition.Instance.DungeonCompletedMessage;
			goalLabel.Text = TermDefinition.Instance.GoalReward;
		}
	}
	// ダンジョンイメージを設定する
	private void SetDungeonImage(int dungeonType) {
		// Clips the picture to a 150 by 132 area around the sprite's current world position.
		CrippingDungeonImage (dungeonImage, 150f, 132f);
		// ローダー表示
		if (loadingIcon == null) {
			loadingIcon = Instantiate (loadingIconPrefab) as GameObject;
			loadingIcon.transform.parent = dungeonImage.transform;
			loadingIcon.transform.localPosition = new Vector3 (0, 0, -1);
		}
		PackedSprite sp = loadingIcon.GetComponent <PackedSprite>();
		sp.Hide(false);
		sp.PlayAnim(0);

		// The type is padded to two digits, so type 3 loads Dungeon_03.
		string filename = "Dungeon_" + dungeonType.ToString ("d2");
		GameModel.Current.AssetLoader.GetTexture(filename, (Texture tex) => {
			// Unity reports a destroyed object as equal to null, so the picture is not touched if
			// this view was destroyed while the load was pending.
			if(this != null) {
				dungeonImage.renderer.material = dungeonImageMaterial;
				dungeonImage.renderer.material.mainTexture = tex;
				// Shows the whole loaded texture.
				dungeonImage.SetUVs(new Rect(0f, 0f, 1f, 1f));
			}
			sp.StopAnim();
			sp.Hide (true);
		});
	}
	
	private void SetNextDungeonImage(int dungeonId) {
		// Same flow as SetDungeonImage with a 27.5 by 24 clip. The picture is placed so its right
		// edge sits 2 units left of the message text's left edge.
		CrippingDungeonImage (nextDungeonImage, 27.5f, 24f);
		var position = nextDungeonImage.transform.localPosition;
		position.x = nextDungeonMessage.transform.localPosition.x - (nextDungeonMessage.TotalWidth / 2f) - 2f
			- nextDungeonImage.width/2f;
		nextDungeonImage.transform.localPosition = position;
		
		// ローダー表示
		if (nextLoadingIcon == null) {
			nextLoadingIcon = Instantiate (loadingIconPrefab) as GameObject;
			nextLoadingIcon.transform.parent = nextDungeonImage.transform;
			nextLoadingIcon.transform.localPosition = new Vector3 (0, 0, -1);
		}
		PackedSprite sp = nextLoadingIcon.GetComponent <PackedSprite>();
		sp.Hide(false);
		sp.PlayAnim(0);
		
		string filename = "Dungeon_" + dungeonId.ToString ("d2");
		GameModel.Current.AssetLoader.GetTexture(filename, (Texture tex) => {
			if(this != null) {
				nextDungeonImage.renderer.material = dungeonImageMaterial;
				nextDungeonImage.renderer.material.mainTexture = tex;
				nextDungeonImage.SetUVs(new Rect(0f, 0f, 1f, 1f));
			}
			sp.StopAnim();
			sp.Hide (true);
		});
	}
	
	/// <summary>
	/// Builds the clip rectangle's top-left, top-right and bottom-left corners around the sprite's
	/// world position. At (0,0) with 150 by 132, they are (-75,66), (75,66) and (-75,-66).
	/// </summary>
	private void CrippingDungeonImage(SimpleSprite sprite, float width, float height) {
		float x = sprite.transform.position.x;
		float y = sprite.transform.position.y;
		sprite.ClippingRect = new Rect3D (new Vector3 (-((width / 2f) - x), (height / 2f) + y), new Vector3 (width / 2f + x, (height / 2f) + y), new Vector3 (-((width / 2f) - x), -(height / 2f) + y));
	}
	
	/// <summary>
	/// Reacts only to taps. It clears onNext after calling it, so each subscription runs at most
	/// once and must be added again for the next report.
	/// </summary>
	private void OnNextButton(ref POINTER_INFO ptr) {		
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (null != onNext) {
				onNext ();
				onNext = null;
			}
		}
	}
	
	private void OnCloseButton(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (null != onClose) {
				onClose ();
				onClose = null;
			}
		}
	}
	
	/// <summary>
	/// Unity's object-to-bool conversion makes this true when the panel was never created or has
	/// been destroyed, and in either case it is loaded again.
	/// </summary>
	private void OnDetailButton(ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (growDetailObj == false) {
				var resource = Resources.Load ("Dungeon/Prefabs/GrowDetailPanel");
				growDetailObj = Instantiate(resource) as GameObject;
			}
			var panel = growDetailObj.GetComponent<UIPanel>();
			var dungeonGrowthDetailView = growDetailObj.GetComponent<DungeonGrowthDetailView>();
			panel.BringIn();
			
			dungeonGrowthDetailView.OnButton += () => {
				panel.Dismiss();
			};
			dungeonGrowthDetailView.Show(currentReport.CharacterGrow);
		}
	}

	/// <summary>
	/// Fills pool slots in order, starting at y and moving each next row down by that row's
	/// rendered height plus REWARD_PADDING. For example, y 58 and a 10-unit row put the next row at
	/// 46.5. Rows are created under the child named Rewards on first use, and slots past the reward
	/// count are hidden.
	/// </summary>
	private void SetRewardItem(GameObject[] rewards, IEnumerable<RewardItem> rewardItems, float y) {
		for (int i = 0; i < rewards.Count (); i++) {
			if (i < rewardItems.Count ()) {
				if (rewards [i] == null) {
					GameObject item = Instantiate (rewardItemPrefab) as GameObject;
					rewards [i] = item;
					item.transform.parent = transform.FindChild ("Rewards").transform;
				}
				rewards [i].transform.localPosition = new Vector3 (-44f, y, -0.1f);
				Utility.SetActiveRecursively(rewards[i], true);
				DungeonRewardItem rewardItem = rewards [i].GetComponent<DungeonRewardItem> ();
				rewardItem.SetData (rewardItems.ElementAt (i));
				y -= (rewardItem.GetHeight () + DungeonReportView.REWARD_PADDING);
			} else {
				if (rewards [i] != null) {
					Utility.SetActiveRecursively(rewards[i], false);
				}
			}
		}
	}
}
