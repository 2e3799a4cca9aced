/*
 * Shows a dungeon's hunt-time choices. SetData hides and resets the buttons, then shows one button
 * per HuntDetail with that detail stored in the button's data, and lists the dungeon's parameter
 * bonuses. A tapped button writes the hunt and the dungeon into the dungeon model and asks the
 * DungeonController, found by name in Start, to show the troop panel. Closing dismisses the panel
 * and has the controller update its tutorial. While the dungeon-entry key quest is active, the
 * tutorial arrow and balloon are placed relative to the first button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;
using System;

public class HuntTimeSelectionView : MonoBehaviour
{
	[SerializeField]
	private List<UIButton> selectButtons = new List<UIButton>();
	[SerializeField]
	private SpriteText message;
	[SerializeField]
	private SpriteText statusBonusHeader;
	[SerializeField]
	private SpriteText statusLabel;
	[SerializeField]
	private SpriteText statusBonus;
	[SerializeField]
	private UIButton backButton;
	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private SpriteText dungeonAnnouncementMessage;
	[SerializeField]
	private GameObject topAreaBox;
	[SerializeField]
	private GameObject bottomAreaBox;

	/// <summary>
	/// Base dialog height; the collabo layout adds 30 to it.
	/// </summary>
	[SerializeField]
	private float defaultDialogHeight = 246;
	[SerializeField]
	private Vector3 topAreaBoxLocalPosition = new Vector3(0, 0, 0);
	[SerializeField]
	private Vector3 bottomAreaBoxLocalPosition = new Vector3(0, -83, 0);
	private UIPanel panel;
	private Dungeon dungeon;
	private DungeonController controller;
	private List<string> statusLabels;
	/// <summary>
	/// Position of the first hunt button, stored by the coroutine so later UpdateTutorial calls
	/// from the controller reuse it.
	/// </summary>
	private Vector3 arrowPos;
	public event Action<Tutorial, Vector3> DungeonEntryTutorialChanged;

	void Start()
	{
		// A scene object named "DungeonController" with that component must exist when Start runs;
		// it is looked up only once.
		controller = GameObject.Find("DungeonController").GetComponent<DungeonController>();
		panel = GetComponent<UIPanel>();
		background.CloseButton.SetInputDelegate(OnClose);
		backButton.SetInputDelegate(OnClose);
		backButton.Text = TermDefinition.Instance.Back;
		statusBonusHeader.Text = TermDefinition.Instance.HuntBonus;
		message.Text = "[#24162A]" + TermDefinition.Instance.PleaseChooseHuntingTime;
		SetStatusLabels();
	}

	private void SetStatusLabels()
	{
		statusLabels = new List<string>()
		{
			TermDefinition.Instance.HP,
			TermDefinition.Instance.MP,
			TermDefinition.Instance.AttackPoint,
			TermDefinition.Instance.SpeedPoint,
			TermDefinition.Instance.MovePoint,
			TermDefinition.Instance.DestroyPower
		};
		var labels = string.Empty;

		foreach (var label in statusLabels)
		{
			// Each label is followed by a newline, so six labels give six lines plus a trailing
			// newline.
			labels += label + "\n";
		}

		statusLabel.Text = labels;
	}

	private void OnClose(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			panel.Dismiss();
			controller.UpdateTutorial();
		}
	}

	private void OnButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The HuntDetail was stored in the button's data by SetData.
			var hunt = ptr.targetObj.Data as HuntDetail;
			GameModel.Current.Dungeon.SortieHuntDetail = hunt;
			GameModel.Current.Dungeon.SortieDungeon = dungeon;
			controller.ShowTroopPanel(dungeon, hunt);
		}
	}

	public void SetData(Dungeon data)
	{
		// ResetData runs before the null check, so with null data all buttons end up hidden and
		// the other texts keep their old values.
		ResetData();
		for (int i = 0; i < selectButtons.Count; i++)
		{
			selectButtons[i].SetInputDelegate(OnButton);
		}

		if (data != null)
		{
			dungeon = data;

			var bonusEffects = string.Empty;
			foreach (var status in data.ParameterBonusEffect)
			{
				bonusEffects += status + "\n";
			}
			statusBonus.Text = bonusEffects;

			// Buttons are filled by index, so the number of HuntDetail entries must not exceed the
			// number of selectButtons. A non-selectable detail stays visible but disabled.
			for (int i = 0; i < data.HuntDetail.Count; i++)
			{
				selectButtons[i].Hide(false);
				selectButtons[i].Text = data.HuntDetail[i].Detail;
				selectButtons[i].data = data.HuntDetail[i];

				if (!data.HuntDetail[i].IsSelectable)
				{
					selectButtons[i].controlIsEnabled = false;
				}
			}
			background.Title = data.DungeonName + "Lv." + data.DungeonLevel;

			// The tutorial starts only when at least one button is shown, because it is positioned
			// on the first button.
			if (GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry) && data.HuntDetail.Count > 0)
			{
				StartCoroutine(CheckTutorialDungeonEntry(selectButtons[0].transform.position));
			}
			if (dungeon.IsCollaboBonusEnabled)
			{
				// The collabo layout moves the top box up 15 and the bottom box down 15; with the
				// default values, the height grows from 246 to 276 to make room for the
				// announcement.
				topAreaBox.transform.localPosition = topAreaBoxLocalPosition + Vector3.up * 15;
				bottomAreaBox.transform.localPosition = bottomAreaBoxLocalPosition - Vector3.up * 15;
				background.Height = defaultDialogHeight + 30;
				dungeonAnnouncementMessage.Text = "[#24162A]" + TermDefinition.Instance.CollaboDungeonAnnouncementMessage;
			}
			else
			{
				topAreaBox.transform.localPosition = topAreaBoxLocalPosition;
				bottomAreaBox.transform.localPosition = bottomAreaBoxLocalPosition;
				background.Height = defaultDialogHeight;
				dungeonAnnouncementMessage.Text = string.Empty;
			}
		}
	}

	private void ResetData()
	{
		for (int i = 0; i < selectButtons.Count; i++)
		{
			// Buttons that are already hidden are left as they are.
			if (!selectButtons[i].IsHidden())
			{
				selectButtons[i].Text = string.Empty;
				selectButtons[i].controlIsEnabled = true;
				selectButtons[i].Hide(true);
			}
		}
	}

	private IEnumerator CheckTutorialDungeonEntry(Vector3 pos)
	{
		arrowPos = pos;
		if (!GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry))
		{
			yield break;
		}

		yield return null;
		while (DungeonEntryTutorialChanged == null) 
		{ 
			yield return null; 
		}

		UpdateTutorial();
	}

	public void UpdateTutorial()
	{
		// Working on a copy keeps arrowPos unchanged across repeated calls.
		Vector3 pos = arrowPos;
		if (!GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry))
		{
			return;
		}
		if (DungeonEntryTutorialChanged == null)
		{
			return;
		}

			Tutorial current = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonTimeSelect);
			// The arrow sits 34 above the first button and 1.1 below its z. The balloon then takes
			// the default position at a z 0.1 higher, which is 1.0 below the button.
			pos.y += 34.0f;
			pos.z -= 1.1f;
		if (current != null)
		{
			DungeonEntryTutorialChanged(current, pos);
		}

			pos.z += .1f;
			current = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonTimeSelectBalloon);
			if (current != null)
			{
				DungeonEntryTutorialChanged(current, TutorialViewModel.DefaultBalloonPosision(pos.z));
			}
	}
}
