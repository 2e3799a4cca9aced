/*
 * Shows the achieved key quest from GameModel.Current.User.KeyQuest: two fixed messages, the quest
 * name and its rewards. Open activates the panel and brings it in, and UpdateKeyQuestFinishedPanel
 * fills it. The retrieve button dismisses the panel and changes to the Quest scene; the close
 * button only dismisses it.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// 重要クエスト達成パネル: tells that the key quest is achieved, with its rewards, and leads to
/// the quest screen where the rewards are received.
/// </summary>
public class KeyQuestFinishedPanel : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private SpriteText message = null;

	[SerializeField]
	private SpriteText goddessMessage = null;

	[SerializeField]
	private SpriteText questName = null;

	[SerializeField]
	private List<RewardItemView> rewardItems = null;

	[SerializeField]
	private UIButton retrieveRewardButton = null;	// 報酬を受け取る

	[SerializeField]
	private UIButton closeButton = null;
	#endregion

	private UIPanel panel;

	/// <summary>
	/// Sets the button labels and tap handlers once; both handlers act only on TAP and ignore other
	/// pointer events.
	/// </summary>
	void Start()
	{
		this.retrieveRewardButton.Text = TermDefinition.Instance.KeyQuestRetrieveReward;
		this.retrieveRewardButton.SetInputDelegate(this.OnRetrieveRewardButton);
		this.closeButton.Text = TermDefinition.Instance.Close;
		this.closeButton.SetInputDelegate(this.OnCloseButton);
	}

	public void Open()
	{
		Utility.SetActiveRecursively(this.gameObject, true);
		Panel.BringIn();
	}

	/// <summary>
	/// Shows the achieved key quest.
	/// </summary>
	public void UpdateKeyQuestFinishedPanel()
	{
		var quest = GameModel.Current.User.KeyQuest;
		// Either the user's KeyQuest or its inner KeyQuest may be null. Then the name is empty and
		// SetRewards, given null, hides every reward slot.
		var keyQuest = quest == null ? null : quest.KeyQuest;
		this.message.Text = "[#24162A]" + TermDefinition.Instance.KeyQuestAchieveMessage;
		this.goddessMessage.Text = "[#24162A]" + TermDefinition.Instance.KeyQuestGoddessAchieveMessage;
		this.questName.Text = keyQuest == null ? string.Empty : keyQuest.QuestName;
		KeyQuestPanel.SetRewards(this.rewardItems, keyQuest == null ? null : keyQuest.QuestReward);
	}

	private UIPanel Panel
	{
		get
		{
			// The panel is looked up on first use and cached, so Open works whether or not Start
			// has run.
			if (!this.panel)
				this.panel = GetComponent<UIPanel>();
			return this.panel;
		}
	}

	private void OnRetrieveRewardButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Panel.Dismiss();
			GameModel.Current.SceneChanger.Change("Quest");
		}
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Panel.Dismiss();
		}
	}
}
