using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.ViewModels;

/// <summary>
/// チュートリアルガイド: built with a scene whose objects raise tutorial events, it joins those
/// events, and those of the views their creators make later and hand on (Join), to TutorialViews.
/// A step shows the guide of its type at the step's position (so an arrow and a balloon can stand
/// together); null hides the guides.
/// </summary>
public class TutorialGuideController : MonoBehaviour
{
	[SerializeField]
	private GameObject tutorialPrefab = null;	// TutorialView

	private readonly Dictionary<TutorialType, TutorialView> guides = new Dictionary<TutorialType, TutorialView>();

	/// <summary>
	/// Joins the raisers the scene holds; the scene's controller and its views are built before
	/// this object, and raise their first steps from their Start on.
	/// </summary>
	private void Awake()
	{
		foreach (CityController city in FindObjectsOfType(typeof(CityController)))
		{
			// The city's steps name no place: the outline panel's step stands at the outline panel,
			// the others at the default guide position.
			city.OnCheckTutorialQuest += t => Show(t, t != null && t.Name == TutorialName.SelectionOutlinePanelIndicator ? city.FacilityOutlinePanelPOS : TutorialViewModel.DefaultBalloonPosision(0f));
		}
		foreach (CardDeckView deck in FindObjectsOfType(typeof(CardDeckView)))
		{
			deck.DeckTutorialChanged += Show;
		}
		foreach (WorldMapController map in FindObjectsOfType(typeof(WorldMapController)))
		{
			map.TroopDispatchTutorialChanged += Show;
		}
		foreach (DungeonController dungeon in FindObjectsOfType(typeof(DungeonController)))
		{
			dungeon.DungeonEntryTutorialChanged += Show;
		}
		foreach (DuelDeckController duelDeck in FindObjectsOfType(typeof(DuelDeckController)))
		{
			duelDeck.DuelEntryTutorialChanged += Show;
		}
		foreach (DuelView duel in FindObjectsOfType(typeof(DuelView)))
		{
			duel.DuelEntryTutorialChanged += Show;
		}
	}

	/// <summary>
	/// Joins to the scene's guide, if the scene has one, a view its creator made from a prefab after
	/// the scene loaded: the dungeon's hunt time and unit panels, the map's tile outline and detail
	/// panels, the deck's card detail panel (whose troop view hands on the production panel it makes).
	/// </summary>
	public static void Join(Component view)
	{
		var guide = (TutorialGuideController)FindObjectOfType(typeof(TutorialGuideController));
		if (guide == null)
		{
			return;
		}
		if (view is HuntTimeSelectionView)
		{
			((HuntTimeSelectionView)view).DungeonEntryTutorialChanged += guide.Show;
		}
		if (view is DungeonUnitSelectionView)
		{
			((DungeonUnitSelectionView)view).DungeonEntryTutorialChanged += guide.Show;
		}
		if (view is WorldMapTileOutlineView)
		{
			((WorldMapTileOutlineView)view).TroopDispatchTutorialChanged += guide.Show;
		}
		if (view is MapTileDetailView)
		{
			((MapTileDetailView)view).TroopDispatchTutorialChanged += guide.Show;
		}
		if (view is CardDetailPopupView)
		{
			((CardDetailPopupView)view).SetTutorialDelegate(productView => productView.GetComponent<TroopProductView>().TroopProductionTutorialChanged += guide.Show, guide.Show);
		}
	}

	private void Show(Tutorial tutorial, Vector3 pos)
	{
		Show(tutorial, pos, null);
	}

	private void Show(Tutorial tutorial, Vector3 pos, Func<GameObject, IEnumerator> moveFunc)
	{
		if (tutorial == null)
		{
			Hide();
			return;
		}
		Debug.Log("TutorialGuide:" + tutorial.Name + " (" + tutorial.Type + ") " + pos);
		Guide(tutorial.Type).Show(tutorial, pos, moveFunc);
	}

	private void Show(TutorialType? type, string text, Vector3 pos)
	{
		if (type == null)
		{
			Hide();
			return;
		}
		Debug.Log("TutorialGuide:" + type.Value + " " + text + " " + pos);
		Guide(type.Value).Show(type.Value, text, pos);
	}

	/// <summary>
	/// The guide of the type, made from the prefab when the type is first shown.
	/// </summary>
	private TutorialView Guide(TutorialType type)
	{
		TutorialView guide;
		if (!guides.TryGetValue(type, out guide))
		{
			guide = Utility.InstantiateGetComponent<TutorialView>(gameObject, tutorialPrefab);
			guides.Add(type, guide);
		}
		return guide;
	}

	private void Hide()
	{
		foreach (var guide in guides)
		{
			Debug.Log("TutorialGuide:Hide " + guide.Key);
			guide.Value.Hide();
		}
		guides.Clear();
	}
}
