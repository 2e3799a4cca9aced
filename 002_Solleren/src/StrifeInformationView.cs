/*
 * Shows one panel for the current strife state, plus a footer and a rank widget. prevStates
 * remembers the state last shown. When the model's state differs from it, every panel is destroyed
 * and only the one for the new state is created; when it matches, the existing panel is refreshed
 * instead. Initialize must run first, because it stores the controller handed to the footer and to
 * the BeforeEntry and InEntry panels, and it picks the rank prefab. UpdateView repeats the state
 * check and then refreshes the footer.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class StrifeInformationView : MonoBehaviour
{
	[SerializeField]
	private StrifeInfoFooterView strifeInfoFooterView;

	[SerializeField]
	private GameObject strifeBeforeEntryViewPrefab;

	[SerializeField]
	private GameObject strifeInEntryViewPrefab;

	[SerializeField]
	private GameObject strifePreparationViewPrefab;

	[SerializeField]
	private GameObject strifeBeforeTheStartViewPrefab;

	[SerializeField]
	private GameObject strifeInStrifeViewPrefab;

	[SerializeField]
	private GameObject strifeAfterStrifeViewPrefab;

	[SerializeField]
	private GameObject strifeRewardReceivedViewPrefab;

	[SerializeField]
	private PrefabPlaceholder strifeRank;

	[SerializeField]
	private Prefab strifeRankPrefab;

	[SerializeField]
	private Prefab strifeRankWithPersonalRatePrefab;

	/// <summary>
	/// Set by Initialize. Panels created before that call would receive null.
	/// </summary>
	StrifeInformationController controller;

	StrifeBeforeEntryView strifeBeforeEntryView;

	StrifeInEntryView strifeInEntryView;

	StrifePreparationView strifePreparationView;

	StrifeBeforeTheStartView strifeBeforeTheStartView;

	StrifeInStrifeView strifeInStrifeView;

	StrifeAfterStrifeView strifeAfterStrifeView;

	StrifeRewardReceivedView strifeRewardReceivedView;

	/// <summary>
	/// The state last rendered. It starts at BeforeEntry and is overwritten by Initialize before
	/// the first display.
	/// </summary>
	StrifeModel.StrifeStates prevStates = StrifeModel.StrifeStates.BeforeEntry;

	public void Initialize(StrifeInformationController controller)
	{
		this.controller = controller;
		strifeInfoFooterView.Initialize(controller);

		var strife = GameModel.Current.Strife;
		// Seeding prevStates with the current state means the first DisplayViewByStrifeState sees
		// no change and skips CloseAllView, which has nothing to destroy yet anyway.
		prevStates = strife.StrifeState;

		// The personal-rate variant is used in every state except BeforeEntry and InEntry. The
		// choice is made only here, so a state change picked up later by UpdateView keeps the rank
		// prefab chosen at initialization.
		var showsPersonalRate = strife.StrifeState != StrifeModel.StrifeStates.BeforeEntry
				&& strife.StrifeState != StrifeModel.StrifeStates.InEntry;
		strifeRank.Prefab = showsPersonalRate ? strifeRankWithPersonalRatePrefab : strifeRankPrefab;
		// The rank is filled once here; UpdateView does not refresh it.
		strifeRank.Get<StrifeRank>().UpdateRank();

		DisplayViewByStrifeState();
	}

	/// <summary>
	/// Destroys whichever panels exist and nulls their fields, so the Init methods treat them as
	/// absent and build new ones. Unity defers the actual destruction to the end of the frame, but
	/// the nulled field makes the replacement take effect immediately.
	/// </summary>
	void CloseAllView()
	{
		if (strifeBeforeEntryView != null)
		{
			Destroy(strifeBeforeEntryView.gameObject);
			strifeBeforeEntryView = null;
		}
		if (strifeInEntryView != null)
		{
			Destroy(strifeInEntryView.gameObject);
			strifeInEntryView = null;
		}
		if (strifePreparationView != null)
		{
			Destroy(strifePreparationView.gameObject);
			strifePreparationView = null;
		}
		if (strifeBeforeTheStartView != null)
		{
			Destroy(strifeBeforeTheStartView.gameObject);
			strifeBeforeTheStartView = null;
		}
		if (strifeInStrifeView != null)
		{
			Destroy(strifeInStrifeView.gameObject);
			strifeInStrifeView = null;
		}
		if (strifeAfterStrifeView != null)
		{
			Destroy(strifeAfterStrifeView.gameObject);
			strifeAfterStrifeView = null;
		}
		if (strifeRewardReceivedView != null)
		{
			Destroy(strifeRewardReceivedView.gameObject);
			strifeRewardReceivedView = null;
		}
	}

	public void UpdateView()
	{
		DisplayViewByStrifeState();
		strifeInfoFooterView.UpdateView();
	}

	/// <summary>
	/// If prevStates is InEntry and the model is now StrifePreparation, the entry panel is closed,
	/// StrifePreparation is recorded and the preparation panel is created. A second call with the
	/// state unchanged only calls UpdateView on that panel. Any state value not listed in the
	/// switch leaves no panel shown.
	/// </summary>
	void DisplayViewByStrifeState()
	{
		var isReinitializer = GameModel.Current.Strife.StrifeState != prevStates;
		if (isReinitializer)
		{
			CloseAllView();
			prevStates = GameModel.Current.Strife.StrifeState;
		}

		switch (GameModel.Current.Strife.StrifeState)
		{
			case StrifeModel.StrifeStates.BeforeEntry:
				InitStrifeBeforeEntryView();
				break;
			case StrifeModel.StrifeStates.InEntry:
				InitStrifeInEntryView();
				break;
			case StrifeModel.StrifeStates.StrifePreparation:
				InitStrifePreparationView();
				break;
			case StrifeModel.StrifeStates.StrifeBeforeTheStart:
				InitStrifeBeforeTheStartView();
				break;
			case StrifeModel.StrifeStates.InStrife:
				InitStrifeInStriteView();
				break;
			case StrifeModel.StrifeStates.AfterStrife:
				InitStrifeAfterStrifeView();
				break;
			case StrifeModel.StrifeStates.RewardReceived:
				InitStrifeRewardReceivedView();
				break;
		}
	}

	/// <summary>
	/// Each Init method builds its panel lazily: it instantiates it as a child at local z = -1 and
	/// calls Initialize, or calls UpdateView if the panel already exists.
	/// </summary>
	void InitStrifeBeforeEntryView()
	{
		if (strifeBeforeEntryView == null)
		{
			strifeBeforeEntryView = Utility.InstantiateGetComponent<StrifeBeforeEntryView>(gameObject, strifeBeforeEntryViewPrefab);
			strifeBeforeEntryView.transform.localPosition = new Vector3(0f, 0f, -1f);
			// The two entry-related panels receive the controller. The later-state panels below
			// are initialized without it.
			strifeBeforeEntryView.Initialize(controller);
		}
		else
		{
			strifeBeforeEntryView.UpdateView();
		}
	}

	void InitStrifeInEntryView()
	{
		if (strifeInEntryView == null)
		{
			strifeInEntryView = Utility.InstantiateGetComponent<StrifeInEntryView>(gameObject, strifeInEntryViewPrefab);
			strifeInEntryView.transform.localPosition = new Vector3(0f, 0f, -1f);
			strifeInEntryView.Initialize(controller);
		}
		else
		{
			strifeInEntryView.UpdateView();
		}
	}

	void InitStrifePreparationView()
	{
		if (strifePreparationView == null)
		{
			strifePreparationView = Utility.InstantiateGetComponent<StrifePreparationView>(gameObject, strifePreparationViewPrefab);
			strifePreparationView.transform.localPosition = new Vector3(0f, 0f, -1f);
			strifePreparationView.Initialize();
		}
		else
		{
			strifePreparationView.UpdateView();
		}
	}

	void InitStrifeBeforeTheStartView()
	{
		if (strifeBeforeTheStartView == null)
		{
			strifeBeforeTheStartView = Utility.InstantiateGetComponent<StrifeBeforeTheStartView>(gameObject, strifeBeforeTheStartViewPrefab);
			strifeBeforeTheStartView.transform.localPosition = new Vector3(0f, 0f, -1f);
			strifeBeforeTheStartView.Initialize();
		}
		else
		{
			strifeBeforeTheStartView.UpdateView();
		}
	}

	void InitStrifeInStriteView()
	{
		if (strifeInStrifeView == null)
		{
			strifeInStrifeView = Utility.InstantiateGetComponent<StrifeInStrifeView>(gameObject, strifeInStrifeViewPrefab);
			strifeInStrifeView.transform.localPosition = new Vector3(0f, 0f, -1f);
			strifeInStrifeView.Initialize();
		}
		else
		{
			strifeInStrifeView.UpdateView();
		}
	}

	void InitStrifeAfterStrifeView()
	{
		if (strifeAfterStrifeView == null)
		{
			strifeAfterStrifeView = Utility.InstantiateGetComponent<StrifeAfterStrifeView>(gameObject, strifeAfterStrifeViewPrefab);
			strifeAfterStrifeView.transform.localPosition = new Vector3(0f, 0f, -1f);
			strifeAfterStrifeView.Initialize();
		}
		else
		{
			strifeAfterStrifeView.UpdateView();
		}
	}

	void InitStrifeRewardReceivedView()
	{
		if (strifeRewardReceivedView == null)
		{
			strifeRewardReceivedView = Utility.InstantiateGetComponent<StrifeRewardReceivedView>(gameObject, strifeRewardReceivedViewPrefab);
			strifeRewardReceivedView.transform.localPosition = new Vector3(0f, 0f, -1f);
			strifeRewardReceivedView.Initialize();
		}
		else
		{
			strifeRewardReceivedView.UpdateView();
		}
	}
}
