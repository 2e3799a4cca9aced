using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;

/// <summary>
/// 出撃チュートリアル: while the key quest "troop dispatch" is under way and the sortie panel is
/// open, a finger points at its sortie button; it goes when the panel closes or the quest is done.
/// </summary>
public class TroopDispatchTutorialController : MonoBehaviour
{
	[SerializeField]
	private GameObject tutorialPrefab = null;	// TutorialView

	private SortieView sortieView;
	private WorldMapSortieModel sortieModel;
	private TutorialView guide;

	public void Initialize(SortieView sortieView, WorldMapSortieModel sortieModel)
	{
		this.sortieView = sortieView;
		this.sortieModel = sortieModel;
	}

	void Update()
	{
		if (this.sortieView == null)
		{
			return;
		}
		bool isGuiding = this.sortieModel != null
			&& GameModel.Current.User.IsActiveKeyQuest(QuestID.TroopDispatch)
			&& this.sortieView.SortieButton != null
			&& Utility.IsActive(this.sortieView.gameObject);
		if (isGuiding && this.guide == null)
		{
			this.guide = Utility.InstantiateGetComponent<TutorialView>(this.gameObject, this.tutorialPrefab);
			this.guide.Show(TutorialType.Finger, null, this.sortieView.SortieButton.position);
		}
		else if (!isGuiding && this.guide != null)
		{
			this.guide.Hide();
			this.guide = null;
		}
	}
}
