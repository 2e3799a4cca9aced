/*
 * Shows the key quest in progress from GameModel.Current.User.KeyQuest: its name, its conditions
 * and its rewards. The navigation button is shown only when the quest names a scene to go to. Open
 * activates the panel and brings it in, UpdateKeyQuestPanel fills it, and Close dismisses it.
 * SetRewards is static and internal, so KeyQuestFinishedPanel fills its reward slots the same way.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// 重要クエストパネル: the key quest under way: its name, what it asks for and its rewards, with a
/// button to the scene where it is done.
/// </summary>
public class KeyQuestPanel : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private SpriteText questName = null;

	[SerializeField]
	private SpriteText requirementsLabel = null;

	[SerializeField]
	private SpriteText questConditions = null;

	[SerializeField]
	private SpriteText rewardLabel = null;

	[SerializeField]
	private List<RewardItemView> rewardItems = null;

	[SerializeField]
	private UIButton naviButton = null;		// 目的の画面へ

	[SerializeField]
	private UIButton closeButton = null;
	#endregion

	private UIPanel panel;

	void Start()
	{
		this.requirementsLabel.Text = TermDefinition.Instance.KeyQuestRequirements;
		this.rewardLabel.Text = TermDefinition.Instance.KeyQuestAchievement;
		this.naviButton.Text = TermDefinition.Instance.KeyQuestNavigButton;
		this.naviButton.SetInputDelegate(this.OnNaviButton);
		this.closeButton.Text = TermDefinition.Instance.Close;
		this.closeButton.SetInputDelegate(this.OnCloseButton);
	}

	public void Open()
	{
		Utility.SetActiveRecursively(this.gameObject, true);
		Panel.BringIn();
	}

	public void Close()
	{
		Panel.Dismiss();
	}

	/// <summary>
	/// Shows the current key quest.
	/// </summary>
	public void UpdateKeyQuestPanel()
	{
		var quest = GameModel.Current.User.KeyQuest;
		var keyQuest = quest == null ? null : quest.KeyQuest;
		this.questName.Text = keyQuest == null ? string.Empty : keyQuest.QuestName;
		this.questConditions.Text = keyQuest == null ? string.Empty : "[#24162A]" + keyQuest.QuestConditions;
		SetRewards(this.rewardItems, keyQuest == null ? null : keyQuest.QuestReward);
		// Hidden when there is no quest or NavigateSceneName is null or empty.
		Utility.SetActiveRecursively(this.naviButton.gameObject, quest != null && !string.IsNullOrEmpty(quest.NavigateSceneName));
	}

	/// <summary>
	/// Fills the reward slots in order; slots beyond the rewards are hidden.
	/// </summary>
	internal static void SetRewards(List<RewardItemView> views, List<RewardItem> rewards)
	{
		// Example: 3 views and 2 rewards show and fill views 0 and 1 and hide view 2. A null
		// rewards list hides every view. The views list itself must not be null, because its Count
		// is read.
		for (int i = 0; i < views.Count; i++)
		{
			bool shown = rewards != null && i < rewards.Count;
			Utility.SetActiveRecursively(views[i].gameObject, shown);
			if (shown)
			{
				views[i].SetData(rewards[i]);
			}
		}
	}

	private UIPanel Panel
	{
		get
		{
			// The panel is looked up on first use and cached; Close and Open both go through it.
			if (!this.panel)
				this.panel = GetComponent<UIPanel>();
			return this.panel;
		}
	}

	private void OnNaviButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The quest is read again at tap time, and the scene name is checked again. The panel
			// closes even when there is no scene to change to.
			var quest = GameModel.Current.User.KeyQuest;
			Close();
			if (quest != null && !string.IsNullOrEmpty(quest.NavigateSceneName))
			{
				GameModel.Current.SceneChanger.Change(quest.NavigateSceneName);
			}
		}
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
		}
	}
}
