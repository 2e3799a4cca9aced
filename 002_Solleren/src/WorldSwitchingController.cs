/*
 * Lets a player move between the worlds they have registered in. Start builds a radio-button list
 * of only the registered worlds from the game model, scrolls to and shows the current world, and a
 * tap on a list item updates the detail view and the start button. Tapping start switches the game
 * model to the selected world under a busy indicator. On success the login is saved to PlayerPrefs
 * the way the selection screen does and City opens, while on failure Title is forced. With no
 * worlds in the game model, the start button is disabled.
 */
using Solleren.IteratorTasks;
using static Solleren.TSS.Models.Extensions;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WorldSwitchingController : MonoBehaviour
{
	[SerializeField]
	private CommonUIScrollList scrollList;

	[SerializeField]
	private GameObject wordItem;

	[SerializeField]
	private WorldDetailView detailView;

	[SerializeField]
	private UIButton startButton;

	[SerializeField]
	private UIButton titleButton;

	/// <summary>
	/// Holds registered worlds in game-model order, and the scroll list items follow the same
	/// order.
	/// </summary>
	private List<GameWorld> _gameWorldList;

	/// <summary>
	/// Start sets this to the current world, and list taps replace it.
	/// </summary>
	private GameWorld _selectedWorld;

	// Use this for initialization
	private void Start()
	{
		startButton.Text = TermDefinition.Instance.EnterToGame;
		titleButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title);
		startButton.SetInputDelegate(new EZInputDelegate(OnGameStart));
		titleButton.SetInputDelegate(new EZInputDelegate(OnGotoTitle));
		if (Solleren.TSS.Models.GameModel.Current.GameWorlds != null)
		{
			_gameWorldList = (from x in Solleren.TSS.Models.GameModel.Current.GameWorlds
			where x.RegistFlg
			select x).ToList();
			CreateWorldList(_gameWorldList);
			GameWorld world = Solleren.TSS.Models.GameModel.Current.World;
			// The current world's position in the filtered list picks the item to scroll to;
			// snapping is turned on only after that.
			int itemIndex = _gameWorldList.IndexOf(world);
			scrollList.ScrollToItem(itemIndex, 0f);
			scrollList.snap = true;
			detailView.SetData(world);
			_selectedWorld = world;
		}
		else
		{
			startButton.controlIsEnabled = false;
		}
	}

	private void CreateWorldList(List<GameWorld> worldList)
	{
		foreach (GameWorld world in worldList)
		{
			// Each world gets an instantiated item with a 163 by 38 radio button carrying the
			// world as its data; only the button whose world equals the current world by == starts
			// selected.
			GameObject gameObject = Instantiate(wordItem) as GameObject;
			CommonListItemButton listItemButton = gameObject.GetComponent<CommonListItemButton>();
			listItemButton.Create(CommonListItemButton.ButtonType.Radio, new Vector2(163f, 38f));
			CommonUIRadioBtn radioButton = listItemButton.RadioButton;
			radioButton.Text = world.WorldName;
			radioButton.data = world;
			radioButton.SetInputDelegate(OnWorldListButton);
			radioButton.Value = (world == Solleren.TSS.Models.GameModel.Current.World);
			UIListItemContainer listItemContainer = gameObject.GetComponent<UIListItemContainer>();
			scrollList.AddItem(listItemContainer);
		}
	}

	private void OnWorldListButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			_selectedWorld = (ptr.targetObj.Data as GameWorld);
			detailView.SetData(_selectedWorld);
			// Start is enabled only when the tapped world has no maintenance comment.
			startButton.controlIsEnabled = (_selectedWorld.MaintenanceComment == null);
		}
	}

	private void OnGameStart(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && _selectedWorld != null)
		{
			Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
			Solleren.TSS.Models.GameModel game = Solleren.TSS.Models.GameModel.Current;
			game.SwitchWorld(_selectedWorld).OnComplete(delegate(Task t)
			{
				if (t.Error == null)
				{
					// The saved id and flag let the selection screen's auto-login enter this world
					// next time.
					PlayerPrefs.SetString("IsLogin", "true");
					PlayerPrefs.SetInt("LoginWorldId", Solleren.TSS.Models.GameModel.Current.World.WorldId);
					PlayerPrefs.Save();
					game.SceneChanger.Change("City");
				}
				else
				{
					game.SceneChanger.ForceChange("Title");
				}
			});
		}
	}

	private void OnGotoTitle(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Solleren.TSS.Models.GameModel.Current.SceneChanger.Change("Title");
		}
	}
}
